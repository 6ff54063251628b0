
namespace magazyn.MIRALIO.Model.Items
{
    class LinkData
    {        
        internal LinkData(string url, string text)
        {
            Url = url;
            DisplayText = text;            
        }

        /// <summary>
        /// ToString returns DisplayText so a list control shows the text while the URL stays with
        /// the item.
        /// </summary>
        internal string Url { get; set; }   // Url nas interesuje przy wszelkich operacjach, DisplayText potrzebny tylko w trakcie dodawania do listy
        internal string DisplayText { get; set; }

        public override string ToString()
        {
            return DisplayText;
        }
    }
}
