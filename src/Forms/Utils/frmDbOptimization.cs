using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.Diagnostics;

namespace magazyn.Forms.Utils
{
  public partial class frmDbOptimization : Form
  {
    public delegate void ScriptFinishedDelegate( bool result );

    /// <summary>
    /// In seconds, set on each long command separately: 600 s is ten minutes per script.
    /// </summary>
    private const int SqlCommandTimeout = db.SQL_TIMEOUT_10_MINUTES;
    private bool m_finished = false;
    private string m_error = "";

    public string Error
    {
      get { return m_error; }
      set { m_error = value; }
    }
    
    public frmDbOptimization()
    {
      InitializeComponent();
      T.Translate( this );
    }

    /// <summary>
    /// Returns OK on success or Cancel on failure, with the message in Error.
    /// </summary>
    public DialogResult DoOptimize()
    {
      Thread t = new Thread( new ThreadStart( RunReindexingQuery ) );
      m_finished = false;
      // Started once the dialog is shown: a fast script would otherwise end before the form has a handle.
      Shown += delegate { t.Start(); };
      return ShowDialog();
    }

    /// <summary>
    /// Naprawia i sprawdza poprawnosc danych w bazie danych (dbcc checkdb)
    /// </summary>
    public DialogResult DoRepair()
    {
      this.Text = T.R( "Naprawa bazy danych" );
      lblText.Text = T.R( "Proszę czekać. Trwa naprawa i kontrola danych." );
      Thread t = new Thread( new ThreadStart( RunRepairDBQuery ) );
      m_finished = false;
      // Started once the dialog is shown: a fast script would otherwise end before the form has a handle.
      Shown += delegate { t.Start(); };
      return ShowDialog();
    }


    /// <summary>
    /// Naprawia i sprawdza poprawnosc danych w bazie danych (dbcc checkdb) 
    /// </summary>
    private void RunRepairDBQuery()
    {
      bool result = false;
      try
      {
        string dbName = db.SqlStringQ( @"SELECT DB_NAME()" );
        // Brackets are doubled for the identifier and quotes for the string literal: a name a]b'c
        // becomes [a]]b'c] and 'a]b''c'.
        string quotedName = dbName == null ? null : dbName.Replace( "]", "]]" );
        string literalName = dbName == null ? null : dbName.Replace( "'", "''" );
        
        // ubicie procesow SQL przy usiluje aktywowac tryb SINGLE_USER
        using( dbReader reader = new dbReader( "sp_who" ) )
        {
          while( reader.Read() )
          {
            string _dbname = reader.Column( "dbname" );
            // Every session on this database is killed so that SET SINGLE_USER is not blocked. A
            // failed KILL is only traced and the loop goes on.
            if( dbName == _dbname )
            {
              //zabicie procesow blokujacych baze  
              short spid = (short)reader.GetReader["spid"];
              bool e = db.SqlNonQueryQ( @"KILL " + spid.ToString() );
              if( !e )
              {
                Trace.TraceWarning( "Nie udało się ubić procesu SQL: " + db.LastError );
              }
            }
          }
        }

        // zwalniam pule polaczen, co rozwiazuje problem z trybem SINGLE_USER
        SqlConnection.ClearAllPools();

        using( SqlConnection connOut = db.GetConnection() )
        {
          try
          {
            // Zmieniam bazę w tryb single user
            using( SqlCommand cmdChangeSingleMode = new SqlCommand( @"ALTER DATABASE [" + quotedName + "] SET SINGLE_USER", connOut ) )
            {
              cmdChangeSingleMode.ExecuteNonQuery();
            }
            using( SqlCommand cmd = new SqlCommand( @"dbcc checkdb ( '" + literalName + "', REPAIR_ALLOW_DATA_LOSS )", connOut ) )
            {
              cmd.CommandTimeout = SqlCommandTimeout;
              cmd.ExecuteNonQuery();
            }
            using( SqlCommand cmd = new SqlCommand( db.R( "Invoices.RepairValuesAll.sql" ), connOut ) )
            {
              cmd.CommandTimeout = SqlCommandTimeout;
              cmd.ExecuteNonQuery();
            }
            result = true;
          }
          finally
          {
            // Runs on the connection that took single-user mode, so multi-user is restored even
            // when the check or the repair script throws. A failure here also reaches the outer
            // catch.
            using( SqlCommand cmdChangeMultiMode = new SqlCommand( @"ALTER DATABASE [" + quotedName + "] SET MULTI_USER", connOut ) )
            {
              cmdChangeMultiMode.ExecuteNonQuery();
            }
          }
        }
      }
      catch( Exception e )
      {
        Trace.TraceError( "Wyjątek podczas naprawy bazy danych: " + e );
        result = false;
        Error = e.Message;
      }
      ScriptFinished( result );
    }

    /// <summary>
    /// Wykonuje plik Reindexing.sql w osobnym watku.
    /// </summary>
    private void RunReindexingQuery()
    {
      bool result = false;
      try
      {
        // Trace this query for performance tracing
        DateTime now = DateTime.Now;
        result = db.SqlNonQuery( "Reindexing.sql", SqlCommandTimeout );
        Trace.TraceInformation( @"Reindeksacja wykonana po czasie: " + DateTime.Now.Subtract( now ).TotalSeconds.ToString() + " [s]" );
        // Error holds db.LastError of the script that failed. Statistics are updated only after a
        // successful reindex.
        if( result == false )
        {
          Error = db.LastError;
        }
        else
        {
          // aktualizacja statystyk - bez tego sqla nie mogl sie zoptymalizowac
          now = DateTime.Now;
          result = db.SqlNonQuery( "UpdateStatistics.sql", SqlCommandTimeout );
          Trace.TraceInformation( @"Aktualizacja statystyk wykonana po czasie: " + DateTime.Now.Subtract( now ).TotalSeconds.ToString() + " [s]" );
          if( result == false )
          {
            Error = db.LastError;
          }

        }

      }
      catch( Exception e )
      {
        Trace.TraceError( "Wyjątek podczas optymalizacji bazy danych: " + e );
        result = false;
        Error = e.Message;
      }
      ScriptFinished( result );
    }
    
    private void ScriptFinished( bool result )
    {
      if( InvokeRequired )
      {
        // Called from the worker thread. Invoke runs this on the UI thread, where DialogResult and
        // Close must be set, and blocks the worker until it returns.
        Invoke( new ScriptFinishedDelegate( ScriptFinished ), new object[] { result } );
      }
      else
      {
        // m_finished must be set before DialogResult and Close(), otherwise the FormClosing handler
        // (which setting DialogResult of a modal form raises under Mono) cancels this close.
        m_finished = true;
        if( result )
        {
          DialogResult = DialogResult.OK;
        }
        else
        {
          DialogResult = DialogResult.Cancel;
        }
        Close();
      }
    }

    private void frmDbAsyncQuery_FormClosing( object sender, FormClosingEventArgs e )
    {
      if( m_finished == false )
      {
        e.Cancel = true;
        MsgBox.ShowWarning( "Proszę czekać na zakończenie optymalizacji" );
      }
    }

  }
}
