namespace magazyn.Tests.Base
{
    /// <summary>
    /// Kind of a node in frmTester's test tree: a "test" element of test-config.xml is a runnable
    /// test, any other element a group of tests.
    /// </summary>
    public enum NodeTypes
    {
        TestNode,
        GroupNode
    }
}
