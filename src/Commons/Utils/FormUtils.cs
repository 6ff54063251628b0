/*
 * Searches a form's control tree by type through every nested child, by reference, or by name,
 * where the name search also covers toolbar and tool-strip items that are not controls. The type
 * and reference searches share a MultiStack walk that pops one control at a time and pushes its
 * children, while the name search recurses. The last helper hides a wizard form and detaches it
 * from its parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using magazyn.Commons.DataStructures;
using magazyn.GridToolbar;
using magazyn.Forms.Articles;


namespace magazyn.Commons.Utils
{
    partial class FormUtils    
    {
        /// <summary>
        /// Finds a control defined in <code>form</code> by its type
        /// </summary>
        /// <typeparam name="T">Type of control to look for</typeparam>
        /// <param name="form">Form to search through all of its controls</param>
        /// <returns>List of found controls</returns>
        internal static List<T> FindControl<T>(Form form)
        {
            return FindControl<T>(form.Controls);            
        }

        /// <summary>
        /// Finds every control of type <code>T</code> among <code>controls</code> and all their
        /// child controls, at any depth.
        /// </summary>
        internal static List<T> FindControl<T>(Control.ControlCollection controls)
        {
            List<T> result = new List<T>();
            MultiStack<Control> stack = new MultiStack<Control>(controls);

            while (!stack.IsEmpty)
            {
                Control current = stack.Pop();
                // The cast goes through object because the compiler cannot convert Control
                // directly to an unconstrained T.
                if (current is T)
                    result.Add((T)(object)current);

                // Children are pushed as a whole collection, so every level is visited whatever
                // its depth.
                if (current.Controls.Count > 0)
                    stack.Push(current.Controls);
            }

            return result;
        }

        internal static bool ContainsControl(Control ctrl, Control.ControlCollection controls)
        {
            MultiStack<Control> stack = new MultiStack<Control>(controls);

            while (!stack.IsEmpty)
            {
                Control current = stack.Pop();
                // Uses reference equality; the search stops at the first hit.
                if (current == ctrl)
                    return true;

                if (current.Controls.Count > 0)
                    stack.Push(current.Controls);
            }

            return false;
        }
        /// <summary>
        /// Finds a control in <code>form</code> by its name
        /// </summary>
        /// <param name="form">Form to find given control in</param>
        /// <param name="name">Name of searched control</param>
        /// <returns></returns>
        internal static object FindControl(Form form, string name)
        {
            return FindControl(form.Controls, name);
        }

        internal static object FindControl(ArrangedElementCollection controls, string name)
        {
            object result = null;

            // Returns the first control or tool-strip item whose Name equals name exactly. A
            // result from a nested search is returned as soon as it is non-null; otherwise
            // scanning continues with the next sibling.
            foreach (object c in controls)
            {
                Control ctrl = c as Control;
                if (ctrl != null)
                {
                    if (ctrl.Name == name)
                        return ctrl;
                    if (ctrl.Controls.Count > 0)
                        result = FindControl(ctrl.Controls, name);
                }
                else
                {
                    // Only objects that are not Controls reach this branch; a GridToolbarCtrl's
                    // Items are searched recursively.
                    GridToolbarCtrl gridCtrl = c as GridToolbarCtrl;
                    if (gridCtrl != null)
                    {
                        result = FindControl(gridCtrl.Items, name);
                    }
                    else
                    {
                        ToolStripItem tsi = c as ToolStripItem;
                        if (tsi != null && tsi.Name == name)
                            return c;
                    }
                }
                if (result != null)
                    return result;
            }

            return null;
        }

        internal static void FixCannotAccessDisposedObjectDotNetError(frmImportArticlesWizard form)
        {
            // The form is hidden first, then removed from its parent by clearing Parent.
            form.Hide();
            form.Parent = null;
        }
    }
}
