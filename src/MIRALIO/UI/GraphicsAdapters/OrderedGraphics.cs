/*
 * Records drawing calls made against an IGraphicsAdapter, grouping each call under the item that
 * was current when it arrived, and replays them later onto a wrapped adapter. Callers pick the
 * item with SetCurrentItem before drawing. Each draw method then stores its method name and
 * arguments as an Invocation in that item's list. ExecuteDrawing replays the lists by enumerating
 * the dictionary, then empties it and disposes the objects registered through DisposeObject.
 * Measuring and HasMorePages pass straight through to the wrapped adapter, while clipping,
 * transforms and save/restore throw.
 */
namespace magazyn.MIRALIO.UI.GraphicsAdapters
{
    #region Using directives
    
    using System;
    using System.Collections.Generic;

    using magazyn.MIRALIO.Model.Items;
    using magazyn.Commons.GraphicsAdapters;
    using System.Drawing;
    using System.Reflection;
    using System.Threading;
    using System.Diagnostics;

    #endregion

    public class OrderedGraphics : IGraphicsAdapter
    {
        private List<IDisposable> m_objectsToDispose = new List<IDisposable>();
        private IGraphicsAdapter m_graphics;
        /// <summary>
        /// Keys are exactly the items passed to the constructor. A draw call while m_currentItem is
        /// null throws ArgumentNullException, and one for an item not in that list throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<MIRALIOItemBase, List<Invocation>> m_itemsInvocations;
        private MIRALIOItemBase m_currentItem;

        public OrderedGraphics(IGraphicsAdapter graphics, List<MIRALIOItemBase> orderedItems)
        {
            m_graphics = graphics;
            m_itemsInvocations = new Dictionary<MIRALIOItemBase, List<Invocation>>();
            foreach (MIRALIOItemBase item in orderedItems)
            {
                // Add throws ArgumentException if orderedItems contains the same item twice.
                m_itemsInvocations.Add(item, new List<Invocation>());
            }
        }

        /// <summary>
        /// Must be called before any draw call. The item stays current for every following draw
        /// call until this is called again.
        /// </summary>
        public void SetCurrentItem(MIRALIOItemBase item)
        {
            m_currentItem = item;
        }

        public void ExecuteDrawing()
        {
            foreach (KeyValuePair<MIRALIOItemBase, List<Invocation>> item in m_itemsInvocations)
            {
                foreach (Invocation invocation in item.Value)
                {
                    invocation.Invoke(m_graphics);
                }
            }
            
            // Clear removes the item keys too, so nothing more can be recorded on this instance
            // afterwards: later draw calls fail the dictionary lookup.
            m_itemsInvocations.Clear();
            // Disposal runs after replay because registered pens, brushes or images may be among
            // the recorded arguments and must stay usable until drawn.
            DisposeAll();
        }

        public bool HasMorePages
        {
            get
            {
                return m_graphics.HasMorePages;
            }
            set
            {
                m_graphics.HasMorePages = value;
            }
        }

        public void DrawRectangle(Pen pen, Rectangle rect)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawRectangle", new object[] { pen, rect }));
        }

        public void DrawRectangle(Pen pen, float x, float y, float w, float h)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawRectangle", new object[] { pen, x, y, w, h }));
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("FillRectangle", new object[] { brush, rect }));
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect)
        {
            // Records the five-argument "DrawString" call. On replay, reflection picks the wrapped
            // adapter's overload that matches these argument types.
            DrawString(text, font, brush, rect, LMTextRotations.None);
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect, LMTextRotations rotation)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawString", new object[] { text, font, brush, rect, rotation }));
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf)
        {
            DrawString(text, font, brush, rect, sf, LMTextRotations.None);
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf, LMTextRotations rotation)
        {
            // The StringFormat is copied when recorded, so later changes to the caller's sf or its
            // disposal do not affect replay. All other recorded arguments, including sf in
            // DrawLink, are held by reference.
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawString", new object[] { text, font, brush, rect, new StringFormat(sf), rotation }));
        }

        public void DrawString(string text, Font font, Brush brush, int x, int y)
        {
            DrawString(text, font, brush, x, y, LMTextRotations.None);
        }

        public void DrawString(string text, Font font, Brush brush, int x, int y, LMTextRotations rotation)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawString", new object[] { text, font, brush, x, y, rotation }));
        }

        public void DrawLink(string url, string displayText, Font f, Brush brush, RectangleF rect, StringFormat sf)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawLink", new object[] { url, displayText, f, brush, rect, sf }));            
        }


        public void DrawImage(Bitmap bitmap, int x, int y)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawImage", new object[] { bitmap, x, y }));
        }

        public void DrawImage(Image image, int x, int y, int w, int h)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawImage", new object[] { image, x, y, w, h }));
        }
        public void DrawImage(Image image, RectangleF rect)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawImage", new object[] { image, rect }));
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawLine", new object[] { pen, x1, y1, x2, y2 }));
        }

        public void DrawLine(Pen pen, Point p1, Point p2)
        {
            m_itemsInvocations[m_currentItem].Add(new Invocation("DrawLine", new object[] { pen, p1, p2 }));
        }
                
        /// <summary>
        /// Measurement is forwarded at once rather than recorded, because the caller needs the size
        /// now to lay out later draw calls.
        /// </summary>
        public SizeF MeasureString(string text, Font font, int width, StringFormat sf)
        {
            return m_graphics.MeasureString(text, font, width, sf);
        }

        public SizeF MeasureString(string text, Font font, int width)
        {
            return m_graphics.MeasureString(text, font, width);
        }
        public SizeF MeasureString(string text, Font font)
        {
            return m_graphics.MeasureString(text, font);
        }

        public void SetClip(Rectangle rect)
        {
            // Throws on every call. Like TranslateTransform, Save and Restore, it is neither
            // recorded nor forwarded.
            throw new Exception("Method 'SetClip' is not allowed for OrderedGraphics object");
        }

        public void TranslateTransform(float x, float y)
        {
            throw new Exception("Method 'TranslateTransform' is not allowed for OrderedGraphics object");
        }

        public void Save()
        {
            throw new Exception("Method 'Save' is not allowed for OrderedGraphics object");
        }

        public void Restore()
        {
            throw new Exception("Method 'Restore' is not allowed for OrderedGraphics object");
        }

        /// <summary>
        /// Objects are only collected here. They are disposed at the end of the next
        /// ExecuteDrawing, after replay.
        /// </summary>
        public void DisposeObject(IDisposable disposableObject)
        {
            m_objectsToDispose.Add(disposableObject);
        }

        private void DisposeAll()
        {
            foreach (IDisposable item in m_objectsToDispose)
            {
                item.Dispose();
            }
            m_objectsToDispose.Clear();
        }        
    }

    /// <summary>
    /// Holds one recorded adapter call, a method name and its argument array, and replays it by
    /// reflection.
    /// </summary>
    internal class Invocation
    {
        string m_methodName;
        object[] m_params;

        public Invocation(string methodName, object[] parameters)
        {
            m_methodName = methodName;
            m_params = parameters;
        }

        public void Invoke(IGraphicsAdapter graphics)
        {
            object syncObj = null;

            // If several arguments are Images, the last one found is the only one locked.
            foreach (object obj in m_params)
            {
                if (obj is Image)
                {
                    syncObj = obj;
                }
            }

            if (syncObj != null)
            {
                // Locking the Image keeps replays on different threads from drawing the same image
                // object at the same time.
                Monitor.Enter(syncObj);
            }

            try
            {
                // InvokeMember chooses the overload from the runtime types of m_params. For
                // example, {pen, Rectangle} selects DrawRectangle(Pen, Rectangle), while {pen, 1f,
                // 2f, 3f, 4f} selects the float overload. An exception thrown inside the target
                // arrives wrapped in TargetInvocationException.
                graphics.GetType().InvokeMember(m_methodName, BindingFlags.InvokeMethod, null, graphics, m_params);
            }
            catch (Exception exception)
            {
                // Builds a parameter list for the trace, such as "pen, 10, 20, " with a trailing
                // separator. The exception is then rethrown unchanged with throw.
                string parameters = "";
                foreach (object param in m_params)
                {
                    parameters += param + ", ";
                }
                Trace.TraceWarning("OrderedGraphics.Invocation.Invoke exception. Method " + m_methodName + " Params: " + parameters + " Exception: " + exception);
                throw;
            }
            finally
            {
                // Runs whether or not the call threw, so the lock taken above is always released.
                if (syncObj != null)
                {
                    Monitor.Exit(syncObj);
                }
            }
        }
    }
}
