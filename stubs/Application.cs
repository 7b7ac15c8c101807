// Stand-in for the running desktop client (a host program reached over COM), which can't be had
// here. It keeps its forms in memory and applies batch actions to them.
using System;
using System.Xml;

namespace SAPbouiCOM
{
    public class Application
    {
        public Application()
        {
            Forms = new Forms();
        }

        public Forms Forms { get; private set; }

        public void MessageBox(string text)
        {
            Console.WriteLine(text);
        }

        /// <summary>
        /// Each form of an add action opens a new form; each form of an update action names an
        /// open form by uid. The items that either adds are placed on that form.
        /// </summary>
        public void LoadBatchActions(ref string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlElement formNode in doc.SelectNodes("/Application/forms/action[@type='add']/form"))
            {
                Form form = new Form(Forms, formNode.GetAttribute("FormType"), formNode.GetAttribute("uid"),
                    Size(formNode, "client_height", Forms.DefaultClientHeight), Size(formNode, "client_width", Forms.DefaultClientWidth));
                AddItems(form, formNode);
                Forms.Open(form);
            }

            foreach (XmlElement formNode in doc.SelectNodes("/Application/forms/action[@type='update']/form"))
            {
                AddItems((Form)Forms.Item(formNode.GetAttribute("uid")), formNode);
            }
        }

        private static int Size(XmlElement formNode, string name, int defaultSize)
        {
            return formNode.HasAttribute(name) ? Convert.ToInt32(formNode.GetAttribute(name)) : defaultSize;
        }

        private static void AddItems(Form form, XmlElement formNode)
        {
            foreach (XmlElement itemNode in formNode.SelectNodes("items/action[@type='add']/item"))
            {
                form.Items.Add(itemNode.GetAttribute("uid"), Convert.ToInt32(itemNode.GetAttribute("top")), Convert.ToInt32(itemNode.GetAttribute("left")));
            }
        }
    }
}
