/*
 * Attaches a form type and an optional resource name to a class; Application.RegisterSystemForms
 * reads FormType, and the one-argument constructor leaves Resource empty.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbouiCOM.Framework
{
    [ComVisibleAttribute(false)]
    public class FormAttribute : System.Attribute
    {
        public FormAttribute(string type, string resource)
        {
            FormType = type;
            Resource = resource;
        }

        public FormAttribute(string type) : this(type, "") { }

        public string FormType { get; private set; }

        public string Resource { get; private set; }
    }
}
