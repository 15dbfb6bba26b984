/*
 * Tree node for source control browsing: name, local folder, project path, label flag, an attached
 * object, and Add taking another node.
 */
namespace SelsaRen.Script.UI
{
    public interface ISourceControlNode
    {
        bool IsLabel { get; set; }

        string ItemName { get; set; }

        string LocalFolder { get; set; }

        object InnerObject { get; set; }

        string ProjectPath { get; set; }
        
        void Add(ISourceControlNode node);
    }
}
