/*
 * Wraps a report-generation failure; the message includes the report's ToXML text, or a fixed
 * placeholder when the report is null.
 */
using System;
using magazyn.Logika.Model;
namespace magazyn.Logika.Exceptions
{
  public class DedicatedReportException : Exception
  {
    public DedicatedReportException(SelvaRioReport report, Exception ex)
      : base("Błąd podczas generowania raportu: " + (report == null ? "<pusty>" : report.ToXML()), ex)
    { }
  } //end of exception
}
