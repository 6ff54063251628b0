/*
 * Gets or sets an object's property by name through reflection, using the runtime type of the
 * object.
 */
using System;
using System.Reflection;
using System.Windows.Forms;   

namespace magazyn.Commons.Utils
{
    class ReflUtils
    {
        /// <summary>
        /// Ustawia wartość podanej właściwości zadanego obiektu
        /// </summary>
        /// <param name="val">Wartość do ustawienia</param>
        /// <param name="propName">Nazwa (a nie wartość!) właściwości</param>
        /// <param name="obj">Obiekt, którego właściwości przypisujemy wartość</param>
        public static void SetPropertyValue(object obj, string propName, object val)
        {
            Type t = obj.GetType();
            // GetProperty with only a name finds public properties and matches case-sensitively; a
            // missing property throws instead of being ignored.
            PropertyInfo fInfo = t.GetProperty(propName);
            if (fInfo != null)
                fInfo.SetValue(obj, val, null);
            else
                throw new Exception("W obiekcie " + t.Name + " brak pola " + propName);
        }


        /// <summary>
        /// Pobiera wartość zadanej właściwości podanego obiektu
        /// </summary>
        /// <param name="obj">Obiekt, z którego chcemy pobrać wartość</param>
        /// <param name="propName">Nazwa (a nie wartość!) właściwości, której wartość chcemy pobrać</param>
        /// <returns>Pobrana wartość</returns>
        public static object GetPropertyValue(object obj, string propName)
        {
            Type t = obj.GetType();
            PropertyInfo fInfo = t.GetProperty(propName);
            // A null object throws at GetType before any lookup; a found property is read without
            // index arguments.
            if (fInfo != null)
                return fInfo.GetValue(obj, null);

            throw new Exception("W obiekcie " + t.Name + " brak pola " + propName);
        }
                                 
    }
}
