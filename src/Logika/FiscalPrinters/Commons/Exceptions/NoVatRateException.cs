/*
 * Plain exception outside the FPException hierarchy that carries only the rate id given to its
 * constructor.
 */
using System;

namespace magazyn.Logika.FiscalPrinters.Commons.Exceptions
{
  public class NoVatRateException : Exception
  {
    public int RateID
    {
      get { return m_rateID; }
      set { m_rateID = value; }
    }

    public NoVatRateException(int rateID)
    {
      this.m_rateID = rateID;
    }

    private int m_rateID;
  }
}
