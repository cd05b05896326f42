// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), used so the add-in can
// run without Outlook. The explorer and its selection are filled by whoever hosts the add-in.
namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        public Explorer Explorer { get; set; } = new Explorer();

        public Explorer ActiveExplorer() => Explorer;
    }

    public class Explorer
    {
        public Selection Selection { get; } = new Selection();
    }

    /// <summary>
    /// The selected items, MailItem or others.
    /// </summary>
    public class Selection : OneBasedCollection<object>
    {
    }
}
