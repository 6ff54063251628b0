/*
 * Holds display text with a value of any type, both fixed at construction; ToString returns the
 * text for display.
 */
using System.Windows.Forms;

namespace magazyn
{
	public class ComboItem<T>
	{
		private string m_Text;
		private T m_Value;

		public ComboItem(string text, T value)
		{
			this.m_Text = text;
			this.m_Value = value;
		}

		public T Value
		{
			get { return this.m_Value; }
		}

		public string Text
		{
			get { return this.m_Text; }
		}

		public override string ToString()
		{
			return this.m_Text;
		}
	}
}
