/*
 * Holds per-user UI settings and a map from document kinds to print template IDs, and round-trips
 * the whole object through XML with XmlSerializer. Some setters raise a modified flag, and FromXML
 * clears that flag after loading, so a freshly read object counts as unchanged. Each map entry
 * carries both a base enum kind and a specific type ID. Lookups try the exact type ID first and
 * fall back to the base kind.
 */
using magazyn.Commons.Enums;
using magazyn.Logika.Exceptions.XmlSerializerExceptions;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace magazyn.Logika.Persistence
{
    public class UserSettingsPO
    {
        public const string ToolbarSeparator = "|";

        /// <summary>
        /// Indeks karty w oknie wyszukiwania.
        /// </summary>
        public int SearchTabIndex { get => m_searchTabIndex; set { m_searchTabIndex = value;
                // Assigning the public fields ShowTabBar, ShowMainToolBar or
                // MainToolbarButtonsOrder, or replacing the template list, does not raise the flag
                // the way this setter does.
                m_modifiedFlag = true;
            } 
        }

        /// <summary>
        /// Pokazuj pasek zakładek w głównym oknie aplikacji
        /// </summary>
        public Trilean ShowTabBar = Trilean.Unset;

        /// <summary>
        /// Pokazuj główny pasek narzędzi
        /// </summary>
        public bool ShowMainToolBar = true;
        public bool ModifiedFlag { get => m_modifiedFlag; set => m_modifiedFlag = value; }
        public List<string> MainToolbarButtonsOrder = null;

        /// <summary>
        /// Mapa wiążąca rodzaj dokumentu z szablonem wydruku.
        /// </summary>
        public List<DocTypeToTemplateIDItem> MapDocTypeToTemplateSerializable {
            get => m_mapDocTypeToTemplate; set => m_mapDocTypeToTemplate = value;
        }

        private int m_searchTabIndex = -1;

        private bool m_modifiedFlag = false;

        /// <summary>
        /// Mapa wiążąca rodzaj dokumentu z szablonem wydruku.
        /// </summary>
        private List<DocTypeToTemplateIDItem> m_mapDocTypeToTemplate = new List<DocTypeToTemplateIDItem>();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; the field initializers give the
        /// defaults used when the XML omits an element or FromXML gets an empty string.
        /// </summary>
        public UserSettingsPO()
        {}

        /// <summary>
        /// Zwraca identyfikator szablonu wydruku dla wskazanego rodzaju dokumentu.
        /// </summary>
        public int GetDefaultTemplate(RRM docType)
        {
            // najpierw szukamy po ID rodzaju dokumentu
            foreach (DocTypeToTemplateIDItem i in m_mapDocTypeToTemplate)
            {
                // An exact type ID match wins. With entries {TypeID 12 → 5, Key X → 3}, a doc type
                // with TypeID 12 gets 5 even if its base kind is also X.
                if (i.TypeID == docType.TypeID)
                    return i.Value;
            }
            // następnie po bazowym enumie rodzaju dokumentu
            foreach (DocTypeToTemplateIDItem i in m_mapDocTypeToTemplate)
            {
                // Reached only when no entry has the exact type ID; the first entry with the same
                // base kind decides.
                if (i.Key == docType.ToEnumBaseType())
                    return i.Value;
            }
            // -1 means no template is configured for this document type or its base kind.
            return -1;
        }

        /// <summary>
        /// Ustawia identyfikator szablonu wydruku dla wskazanego rodzaju dokumentu.
        /// </summary>
        public void SetDefaultTemplate(RRM docType, int templateID)
        {
            foreach (DocTypeToTemplateIDItem i in m_mapDocTypeToTemplate) {
                if (i.TypeID == docType.TypeID) {
                    m_mapDocTypeToTemplate.Remove(i);
                    // Leaving the loop right after Remove stops enumeration of the changed list,
                    // which List<T> would reject with an exception.
                    break;
                }
            }
            m_mapDocTypeToTemplate.Add(new DocTypeToTemplateIDItem(docType, templateID));
            m_modifiedFlag = true;
        }

        public static UserSettingsPO FromXML(string xml)
        {
            if (String.IsNullOrEmpty(xml)) return new UserSettingsPO();
            // XmlSerializerException passes through unchanged; any other failure is wrapped with a
            // prefix and kept as the inner exception.
            try {
                XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(UserSettingsPO));
                StringReader sr = new StringReader(xml);
                UserSettingsPO result = (UserSettingsPO)serializer.Deserialize(sr);
                // Setters run during deserialization (SearchTabIndex raises the flag) and the
                // serialized flag value is loaded too, so it is reset here.
                result.ModifiedFlag = false;
                return result;
            }
            catch (XmlSerializerException ) { throw; }
            catch (Exception e) { throw new Exception("Error while deserializing UserSettings object: " + e.Message, e); }
        }

        public string ToXML()
        {
            try {
                XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(UserSettingsPO));
                System.Text.StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                serializer.Serialize(sw, this);
                return sb.ToString();
            }
            catch (XmlSerializerException ) { throw; }
            catch (Exception e) { throw new Exception("Error while serializing UserSettings object: " + e.Message, e); }
        }
    }

    public class DocTypeToTemplateIDItem
    {
        /// <summary>
        /// Rodzaj dokumentu (enum).
        /// </summary>
        public RodzajRuchowMagazynowychEnum Key { get => m_key; set { m_key = value;
                // Assigning Key through the property resets TypeID to the enum's numeric value; a
                // later TypeID assignment overrides it.
                m_typeID = (int)value;
            } 
        }

        /// <summary>
        /// Identyfikator szablonu wydruku.
        /// </summary>
        public int Value { get => m_value; set => m_value = value; }

        /// <summary>
        /// ID rodzaju dokumentu.
        /// </summary>
        public int TypeID { get => m_typeID; set => m_typeID = value; }

        private RodzajRuchowMagazynowychEnum m_key;
        private int m_value;
        private int m_typeID = -1;

        public DocTypeToTemplateIDItem()
        { }

        /// <summary>
        /// Writes the field directly, bypassing the Key setter, so TypeID stays -1 and the entry
        /// can match only through the base-kind fallback.
        /// </summary>
        public DocTypeToTemplateIDItem(RodzajRuchowMagazynowychEnum key, int val)
        { m_key = key; m_value = val; }

        public DocTypeToTemplateIDItem(RRM docType, int val)
        { m_key = docType.ToEnumBaseType(); m_typeID = docType.TypeID; m_value = val; }
    }
}
