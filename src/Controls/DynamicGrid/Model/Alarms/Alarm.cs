/*
 * Holds a colored alarm rule over one grid column and decides whether a row triggers it. The
 * rule's conditions come from the base SubFilter's SubFilterItems. Check takes a map from column
 * name to cell value and evaluates each item against the alarm's column. An item compares either
 * to its own constant Value or to another column's value. Results are folded strictly left to
 * right, and each item's Operator decides how its result joins the next item's.
 */
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.Model.Filters;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Linq;

namespace magazyn.Controls.DynamicGrid.Model.Alarms
{
	public class Alarm : SubFilter
	{
		/// <summary>
		/// Color itself is not serialized; ColorInt carries the same value as an ARGB integer, so
		/// Color survives an XML round trip through ToArgb/FromArgb.
		/// </summary>
		[XmlIgnore]
		public Color Color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		public int ColorInt
		{
			get { return m_color.ToArgb(); }
			set { m_color = Color.FromArgb(value); }
		}

		/// <summary>
		/// Defaults to red for alarms built by either constructor.
		/// </summary>
		private Color m_color = Color.Red;

		/// <summary>
		/// Builds a new bitmap on every read, so each access allocates a fresh image.
		/// </summary>
		[XmlIgnore]
		public Image ColorAsImage
		{
			get { return GetColorAsImage(); }
		}

		/// <summary>
		/// Read-only text produced by the base class's ToSimpleSqlString.
		/// </summary>
		public string Description
		{
			get { return ToSimpleSqlString(); }
		}

		public Alarm()
		{
		}

		public Alarm(string colName, Type colType) : base(colName, colType)
		{
		}

		/// <summary>
		/// Builds a new alarm with the same column, copies base state with CopyFrom, and then sets
		/// the color explicitly.
		/// </summary>
		public Alarm Clone()
		{
			Alarm newAlarm = new Alarm(this.ColumnName, this.ColumnType);
			newAlarm.CopyFrom(this);
			newAlarm.Color = this.Color;
			return newAlarm;
		}

		/// <summary>
		/// Fills a 30x30 bitmap pixel by pixel. The inner loop bounds on Width, which matches
		/// Height only because the bitmap is square.
		/// </summary>
		private Image GetColorAsImage()
		{
			Bitmap myBitmap = new Bitmap(30, 30);
			for (int x = 0; x < myBitmap.Width; x++)
			{
				for (int y = 0; y < myBitmap.Width; y++)
				{
					myBitmap.SetPixel(x, y, m_color);
				}
			}
			return myBitmap;
		}

		/// <summary>
		/// Returns false when the alarm's column is absent from the map, and also when
		/// SubFilterItems is empty. Throws when the cell's runtime type differs from ColumnType, or
		/// on an unsupported type or relation.
		/// </summary>
		internal bool Check(Dictionary<string, object> columnToValueMap)
		{
			if (!columnToValueMap.ContainsKey(ColumnName))
			{
				return false;
			}
			object cellValue = columnToValueMap[ColumnName];
			// A null DateTime cell never triggers. Other null cells are replaced by
			// TypeUtils.GetEmptyValue(ColumnType) and then compared like real values.
			if (cellValue == DBNull.Value || cellValue == null)
			{
				// null to non null is not covered by the alarm - however we try to find an equivalent "empty" value that is not null
				if ((ColumnType == typeof(DateTime)))
				{
					return false;

				}
				cellValue = TypeUtils.GetEmptyValue(ColumnType);
			}
			if (cellValue.GetType() != ColumnType)
			{
				throw new Exception("Cell type: " + cellValue.GetType() + " is different from " + ColumnType);
			}

			bool overallResult = false;
			string lastOperator = null;
			for (int i = 0; i < SubFilterItems.Count; i++)
			{
				bool itemResult = false;
				SubFilterItem currentCond = SubFilterItems[i];
				// In this mode the right operand is the item's own Value. In the other branch it
				// is the value of the column named by ValueMode.ColumnName.
				if (currentCond.ValueMode.ValueModeType == magazyn.Controls.DynamicGrid.Model.Filters.ValueModeTypes.Column)
				{
					if (currentCond.Value == DBNull.Value || currentCond.Value == null)
					{
						// null to non - null condition is not taken into account
						continue;
					}
					// String relations ignore case, including equality, containment and prefix
					// tests.
					if (ColumnType == typeof(string))
					{
						if (currentCond.Relation == "=" && String.Compare((string)cellValue, (string)currentCond.Value, true) == 0)
						{
							itemResult = true;
						}
						else if (currentCond.Relation == "<>" && String.Compare((string)cellValue, (string)currentCond.Value, true) != 0)
						{
							itemResult = true;
						}
						else if (currentCond.Relation == Filter.RELATION_STRING[Filter.ZAWIERA_INX] && cellValue.ToString().IndexOf(currentCond.Value.ToString(), StringComparison.InvariantCultureIgnoreCase) >= 0)
						{
							itemResult = true;
						}
						else if (currentCond.Relation == Filter.RELATION_STRING[Filter.NIE_ZAWIERA_INX] && cellValue.ToString().IndexOf(currentCond.Value.ToString(), StringComparison.InvariantCultureIgnoreCase) == -1)
						{
							itemResult = true;
						}
						else if (currentCond.Relation == Filter.RELATION_STRING[Filter.ZACZYNA_SIE_OD_INX] && cellValue.ToString().StartsWith(currentCond.Value.ToString(), StringComparison.InvariantCultureIgnoreCase))
						{
							itemResult = true;
						}
					}
					else
					{
						// These relations read Value as a day count and compare it with the cell
						// date shifted from DateTime.Now. With Value 3 and a cell two days ahead,
						// now+3 is later than the cell, so this relation yields true. The relation
						// at INX_NOT_DAYS_LEFT yields the opposite.
						if (currentCond.Relation == Filter.RELATION_DATE[Filter.INX_DAYS_LEFT])
						{
							if (currentCond.Value is int)
							{
								int dateInt = (int)currentCond.Value;
								DateTime targetDateTime = (DateTime)cellValue;
								DateTime now = DateTime.Now;
								if (now.AddDays(dateInt) > targetDateTime)
								{
									itemResult = true;
								}
							}
							else
							{
								// A non-int Value leaves itemResult false, and the item still
								// takes part in the operator chain.
								Trace.TraceWarning("Cannot compare date to date with this operator: " + Filter.RELATION_DATE[Filter.INX_DAYS_LEFT] + ". Ignoring condition...");
							}
						}
						if (currentCond.Relation == Filter.RELATION_DATE[Filter.INX_NOT_DAYS_LEFT])
						{
							if (currentCond.Value is int)
							{
								int dateInt = (int)currentCond.Value;
								DateTime targetDateTime = (DateTime)cellValue;
								DateTime now = DateTime.Now;
								if (now.AddDays(dateInt) <= targetDateTime)
								{
									itemResult = true;
								}
							}
							else
							{
								Trace.TraceWarning("Cannot compare date to date with this operator: " + Filter.RELATION_DATE[Filter.INX_NOT_DAYS_LEFT] + ". Ignoring condition...");
							}
						}
						// Looks backward instead. With Value 3 and a cell five days ago, now-3 is
						// later than the cell, so this relation yields true.
						if (currentCond.Relation == Filter.RELATION_DATE[Filter.INX_DAYS_PASSED])
						{
							if (currentCond.Value is int)
							{
								int dateInt = (int)currentCond.Value;
								DateTime targetDateTime = (DateTime)cellValue;
								DateTime now = DateTime.Now;
								if (now.AddDays(-dateInt) > targetDateTime)
								{
									itemResult = true;
								}
							}
							else
							{
								Trace.TraceWarning("Cannot compare date to date with this operator: " + Filter.RELATION_DATE[Filter.INX_DAYS_PASSED] + ". Ignoring condition...");
							}
						}
						if (currentCond.Relation == Filter.RELATION_DATE[Filter.INX_NOT_DAYS_PASSED])
						{
							if (currentCond.Value is int)
							{
								int dateInt = (int)currentCond.Value;
								DateTime targetDateTime = (DateTime)cellValue;
								DateTime now = DateTime.Now;
								if (now.AddDays(-dateInt) <= targetDateTime)
								{
									itemResult = true;
								}
							}
							else
							{
								Trace.TraceWarning("Cannot compare date to date with this operator: " + Filter.RELATION_DATE[Filter.INX_NOT_DAYS_PASSED] + ". Ignoring condition...");
							}
						}

						else if (IsNumericRelation(currentCond.Relation))
						{

							if (ColumnType == typeof(int))
							{

								if (CheckRelation((int)cellValue, currentCond.Relation, (int)currentCond.Value))
								{
									itemResult = true;
								}
							}
							else if (ColumnType == typeof(decimal))
							{
								if (CheckRelation((decimal)cellValue, currentCond.Relation, (decimal)currentCond.Value))
								{
									itemResult = true;
								}
							}
							else if (ColumnType == typeof(double))
							{
								// Both double operands are converted to decimal, which throws
								// OverflowException for values outside decimal's range.
								if (CheckRelation((decimal)(double)cellValue, currentCond.Relation, (decimal)(double)currentCond.Value))
								{
									itemResult = true;
								}
							}
							else if (ColumnType == typeof(bool))
							{
								// Only "=" and "<>" can be true for bools. Any other numeric sign
								// leaves itemResult false.
								if (currentCond.Relation == "=" && (bool)cellValue == (bool)currentCond.Value)
								{
									itemResult = true;
								}
								else if (currentCond.Relation == "<>" && (bool)cellValue != (bool)currentCond.Value)
								{
									itemResult = true;
								}
							}
							else if (ColumnType == typeof(DateTime))
							{

								if (CheckRelation((DateTime)cellValue, currentCond.Relation, (DateTime)currentCond.Value))
								{
									itemResult = true;
								}
							}
							else
							{
								throw new Exception("Type usupporeted by alarms: " + ColumnType);
							}
						}
					}
				}
				else
				{
					// If the referenced column is missing from the map, the item is skipped the
					// same way as a null constant.
					if (!columnToValueMap.ContainsKey(currentCond.ValueMode.ColumnName))
					{
						// condition has no sense - we need that other column to compare to
						continue;
					}
					// comparisong two columns
					object compareCellValue = columnToValueMap[currentCond.ValueMode.ColumnName];

					if (IsNumericRelation(currentCond.Relation))
					{
						// A null or DBNull other column is compared as 0. Example: cell 5 with
						// relation ">" against an empty column gives 5 > 0, which is true.
						if (compareCellValue == null || compareCellValue == DBNull.Value)
						{
							// for the time being - assume null is 0
							compareCellValue = 0m;
						}
						decimal dec = Converter.AnyNumberTo<decimal>(cellValue);
						decimal compDec = Converter.AnyNumberTo<decimal>(compareCellValue);

						if (CheckRelation(dec,
									currentCond.Relation, compDec))
						{
							itemResult = true;
						}
					}

					else
					{
						// Only the six signs accepted by IsNumericRelation work between two
						// columns.
						throw new Exception("Unsupported relation for column comparisong: " + currentCond.Relation);
					}					
				}


				// There is no precedence, only left to right folding. Items A or B and C evaluate
				// as (A or B) and C. Every item is computed even when the result is already
				// settled.
				if (lastOperator != null)
				{
					if (Filter.IsAlternative(lastOperator))
					{
						overallResult = overallResult || itemResult;
					}
					else
					{
						overallResult = overallResult && itemResult;
					}
				}
				else
				{
					// The first item that is not skipped sets the starting result.
					overallResult = itemResult;
				}
				// The current item's operator is stored and applied when the next item's result
				// arrives.
				lastOperator = currentCond.Operator;				
			}
			return overallResult;
		}


		/// <summary>
		/// Accepts exactly the six signs listed in IsNumericRelation and throws on anything else.
		/// Int, decimal and double operands all arrive here as decimal.
		/// </summary>
		private bool CheckRelation(decimal num1, string relation, decimal num2)
		{
			if (relation == "=")
			{
				return num1 == num2;
			}
			else if (relation == ">")
			{
				return (num1 > num2);
			}
			else if (relation == "<")
			{
				return (num1 < num2);
			}
			else if (relation == "<>")
			{
				return (num1 != num2);
			}
			else if (relation == ">=")
			{
				return (num1 >= num2);
			}
			else if (relation == "<=")
			{
				return (num1 <= num2);
			}
			else
			{
				throw new Exception("Relation unsupporeted by alarms: " + relation);
			}			
		}

		/// <summary>
		/// Mirrors the decimal overload for DateTime operands, with the same six signs.
		/// </summary>
		private bool CheckRelation(DateTime date1, string relation, DateTime date2)
		{
			if (relation == "=")
			{
				return date1 == date2;
			}
			else if (relation == ">")
			{
				return (date1 > date2);
			}
			else if (relation == "<")
			{
				return (date1 < date2);
			}
			else if (relation == "<>")
			{
				return (date1 != date2);
			}
			else if (relation == ">=")
			{
				return (date1 >= date2);
			}
			else if (relation == "<=")
			{
				return (date1 <= date2);
			}
			else
			{
				throw new Exception("Relation unsupporeted by alarms: " + relation);
			}			
		}


		/// <summary>
		/// An exact, case-sensitive match against the six comparison signs. It decides which branch
		/// handles an item's relation.
		/// </summary>
		private bool IsNumericRelation(string rel)
		{
			string[] signs = new string[] { "=", "<>", "<", ">", "<=", ">=" };
			foreach (string str in signs)
			{
				if (str == rel)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Replaces DBNull.Value with null in item values. UnNullify does the reverse.
		/// </summary>
		public void Nullify()
		{
			foreach (SubFilterItem item in SubFilterItems)
			{
				if (item.Value == DBNull.Value)
				{
					item.Value = null;
				}				
			}
		}

		/// <summary>
		/// Turns every null Value into DBNull.Value, including values that were null before any
		/// Nullify call. Check treats both as empty, so its results do not change.
		/// </summary>
		public void UnNullify()
		{
			foreach (SubFilterItem item in SubFilterItems)
			{
				if (item.Value == null)
				{
					item.Value = DBNull.Value;
				}
			}
		}

	}
}
