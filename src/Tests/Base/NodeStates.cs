namespace magazyn.Tests.Base
{
    /// <summary>
    /// Result of a node in frmTester's test tree; a node starts as not run.
    /// </summary>
    public enum NodeStates
    {
        NotRun,
        OK,
        Failed
    }
}
