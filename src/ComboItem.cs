/*
 * Pairs display text with an integer that only the constructor can set; ToString returns the text,
 * so a list control shows it.
 */
namespace magazyn
{
    public class ComboItem
    {
        private string m_Text;
        private int m_Value;
        /// <summary>
        /// Leaves Text null and Value zero until Text is assigned.
        /// </summary>
        public ComboItem() { }
        public ComboItem(string text, int value) { m_Text = text; m_Value = value; }
        public int Value { get { return m_Value; } }
        public string Text { get { return m_Text; } set { m_Text = value; } }
        public override string ToString()
        {
            return Text;
        }
    }
}
