/*
 * Holds the data of one node: its type, name, class and method names, state, log text and
 * description, each readable and writable through a property.
 */
namespace magazyn.Tests.Base
{
    public class NodeData
    {
        private NodeTypes m_nodeType;
        private string m_name;
        private string m_className;
        private string m_methodName;
        private NodeStates m_state;
        /// <summary>
        /// Log and Desc start as empty strings, while Name, ClassName and MethodName hold whatever
        /// the constructor received; State starts at its enum's zero value.
        /// </summary>
        private string m_log ="";
        private string m_desc = "";

        public NodeData(NodeTypes type, string name, string className, string methodName)
        {
            m_nodeType = type;
            m_name = name;
            m_className = className;
            m_methodName = methodName;
        }

        public NodeTypes NodeType
        {
            get { return m_nodeType; }
            set { m_nodeType = value; }
        }
	
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
	
        public string ClassName
        {
            get { return m_className; }
            set { m_className = value; }
        }
	
        public string MethodName
        {
            get { return m_methodName; }
            set { m_methodName = value; }
        }
	
        public NodeStates State
        {
            get { return m_state; }
            set { m_state = value; }
        }
	

        public string Log
        {
            get { return m_log; }
            set { m_log = value; }
        }
	

        public string Desc
        {
            get { return m_desc; }
            set { m_desc = value; }
        }
	
    }
}
