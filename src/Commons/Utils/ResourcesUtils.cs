/*
 * Loads resources by trying the name with a language suffix first and the bare name second, and
 * finds document-type icons through the same lookup.
 */
using System.Text;
using System.Resources;
using System.Reflection;
using magazyn.Logika.Managers;
using System.Drawing;

namespace magazyn.Commons.Utils
{
    public class ResourcesUtils
    {
        /// <summary>
        /// Zwraca wartość zlokalizowanego obiektu. 
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="baseName">Nazwa pliku resourców, przykład: magazyn.Cala_Firma.resCalaFirma</param>
        /// <param name="objectName">Nazwa obiektu</param>
        /// <returns></returns>
        public static object GetLocalizedObject(Assembly assembly, string baseName, string objectName)
        {
            // Any language other than T.PL is looked up with the T.EN suffix.
            string lang = T.Language;
            if(lang != T.PL)
                lang = T.EN;

            ResourceManager resManager = new ResourceManager(baseName, assembly);
            resManager.IgnoreCase = true;

            // Case is ignored; for objectName "Logo", the key tried first is "Logo_" plus the
            // suffix, then plain "Logo"; null is returned when neither exists.
            object returned = resManager.GetObject(objectName + "_" + lang);
            // sa przypadki, ze wartosci w danym resourceie nie sa lokalizowane wiec nie wszystkie
            // nazwy obiektow beda zawieraly "_pl" lub "_en"
            if (returned == null)
                returned = resManager.GetObject(objectName);

            return returned;
        }


        /// <summary>
        /// Helper do pobrania stringów
        /// </summary>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public static string GetString(string objectName)
        {
            ResourceManager resManager = new ResourceManager("magazyn.Properties.Resources", Assembly.GetExecutingAssembly());
            resManager.IgnoreCase = true;
            // Unlike GetLocalizedObject, T.Language is used as the suffix without mapping to T.EN,
            // and only the main resources of the executing assembly are searched.
            string returned = resManager.GetString(objectName + "_" + T.Language);
            // wartość niezlokalizowana
            if (returned == null)
                returned = resManager.GetString(objectName);

            return returned;
        }

        /// <summary>
        /// Derived types are replaced by their base type id before the lookup, and the icon
        /// resource is named after that type's DBShortName; the cast throws if the entry found is
        /// not an Icon.
        /// </summary>
        public static System.Drawing.Icon GetIconForDocumentType(RRM docType)
        {
            // mogą być przekazywane typy pochodne, a resurce jest tylko dla podstawowych
            if (!docType.IsBasicType())
            {
                // zamień na typ podstawowy
                docType = (RRM)docType.BaseTypeID;
            }
            // Pobierz ikonę odpowiadającą krótkiej nazwie typu dokumentu
            return (Icon)ResourcesUtils.GetLocalizedObject(Assembly.GetCallingAssembly(), "magazyn.Properties.Resources",
                DocumentTypeManager.Instance[docType].DBShortName);
        }

    }
}
