// Stand-in for the FCKeditor rich-text control (FredCK.FCKeditorV2, not served by any registry here):
// a plain textarea whose Value is the HTML text that the page reads and writes, posted back with the form.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    [ValidationProperty("Value")]
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)ViewState["Value"] ?? ""; }
            set { ViewState["Value"] = value; }
        }


        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "12");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.Write(HttpUtility.HtmlEncode(Value));
            writer.RenderEndTag();
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Value)
                return false;
            Value = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
