/*
 * Fills a DropDownList's data source from either an XPath query over an XML file or a
 * comma-separated string. Each value is used as both the item's text and its value. Only
 * DataSource is set, so the caller must still call DataBind for the items to appear. The XML
 * overload reads its values through GetListFromXml.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Xml.XPath;

using Obvevia.Library.Entensions;
namespace Formsy.Web.Settings
{
    public class PrevalueHelper
    {
        public static DropDownList LoadDropDown(string xmlPath, string xPathExpression, DropDownList ddl)
        {
            var strItems = GetListFromXml(xmlPath, xPathExpression);

            List<ListItem> items = new List<ListItem>();
            strItems.ForEach(x => items.Add(new ListItem(x, x)));

            ddl.DataSource = items;
            return ddl;
        }

        public static DropDownList LoadDropDown(string sItems, DropDownList ddl)
        {
            // For example, "a,\n b , c" loses its line breaks, is split on commas and trimmed to
            // ["a","b","c"]. An empty string yields one empty item.
            var strItems = sItems.RemoveLineBreaks().Split(",".ToCharArray()).Select(x => x.Trim()).ToArray();

            List<ListItem> items = new List<ListItem>();
            foreach (var s in strItems)
                items.Add(new ListItem(s, s));

            ddl.DataSource = items;
            return ddl;
        }

        public static List<string> GetListFromXml(string xmlPath, string xPathExpression)
        {
            // MapPath turns the virtual path into a disk path, so this needs a live HttpContext.
            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath(xmlPath));
            XPathNavigator nav = doc.CreateNavigator();

            // Select the value(s) you want from the XML using XPath. 
            XPathNodeIterator iterator = nav.Select(xPathExpression);

            List<string> items = new List<string>();
            // Traverse the result(s).           
            while (iterator.MoveNext())
            {
                // Select the value to get its Value.
                string item = iterator.Current.Value;
                // Value is the node's text, including the text of all its descendants, so an
                // element with children gives their text joined.
                items.Add(item);
            }

            return items;
        }
    }
}
