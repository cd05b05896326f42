// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), used so the add-in can
// run without Outlook. An attachment keeps its content in memory.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class Attachments : OneBasedCollection<Attachment>
    {
    }

    public class Attachment
    {
        /// <summary>
        /// The MAPI property Outlook keeps an inline image's content id in, read through
        /// PropertyAccessor.
        /// </summary>
        public const string PR_ATTACH_CONTENT_ID = "http://schemas.microsoft.com/mapi/proptag/0x3712001F";

        public Attachment()
        {
        }

        public Attachment(string fileName, byte[] content, string contentId = null)
        {
            FileName = fileName;
            Content = content;
            if (contentId != null)
                PropertyAccessor.SetProperty(PR_ATTACH_CONTENT_ID, contentId);
        }

        public string FileName { get; set; }
        public OlAttachmentType Type { get; set; } = OlAttachmentType.olByValue;
        public byte[] Content { get; set; } = new byte[0];
        public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();

        public void SaveAsFile(string path)
        {
            File.WriteAllBytes(path, Content);
        }
    }

    public class PropertyAccessor
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        /// <summary>
        /// Null for a property that isn't set (Outlook throws instead).
        /// </summary>
        public object GetProperty(string schemaName)
        {
            object value;
            return _properties.TryGetValue(schemaName, out value) ? value : null;
        }

        public void SetProperty(string schemaName, object value)
        {
            _properties[schemaName] = value;
        }
    }
}
