// Stand-in for the client's open forms (COM objects of a host program that can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SAPbouiCOM
{
    public class Forms
    {
        internal const int DefaultClientHeight = 300;
        internal const int DefaultClientWidth = 400;

        private readonly List<Form> m_openForms = new List<Form>();
        private readonly Dictionary<string, EventForm> m_eventForms = new Dictionary<string, EventForm>();
        private int m_lastFormNumber;

        public IForm Item(string uid)
        {
            Form form = m_openForms.FirstOrDefault(f => f.UniqueID == uid);
            if (form == null)
            {
                throw new ArgumentException("No open form has the uid '" + uid + "'.");
            }

            return form;
        }

        /// <summary>
        /// The source of the events of every form of one type.
        /// </summary>
        public EventForm GetEventForm(string formType)
        {
            EventForm eventForm;
            if (!m_eventForms.TryGetValue(formType, out eventForm))
            {
                eventForm = new EventForm();
                m_eventForms.Add(formType, eventForm);
            }

            return eventForm;
        }

        /// <summary>
        /// Opens a form of this type, as the client's user does.
        /// </summary>
        public IForm Add(string formType)
        {
            Form form = new Form(this, formType, null, DefaultClientHeight, DefaultClientWidth);
            Open(form);
            return form;
        }

        internal string NextUniqueID()
        {
            return "F_" + ++m_lastFormNumber;
        }

        /// <summary>
        /// The lowest instance number that no open form of this type holds.
        /// </summary>
        internal int NextTypeCount(string formType)
        {
            int typeCount = 1;
            while (m_openForms.Any(f => f.TypeEx == formType && f.TypeCount == typeCount))
            {
                typeCount++;
            }

            return typeCount;
        }

        /// <summary>
        /// The form is open while its load events run, so their handlers find it; a LoadBefore
        /// handler that sets BubbleEvent to false keeps it closed.
        /// </summary>
        internal void Open(Form form)
        {
            m_openForms.Add(form);
            EventForm eventForm = GetEventForm(form.TypeEx);
            if (!eventForm.Raise("LoadBefore", form.UniqueID))
            {
                m_openForms.Remove(form);
                return;
            }

            eventForm.Raise("LoadAfter", form.UniqueID);
        }

        internal void Remove(Form form)
        {
            m_openForms.Remove(form);
        }
    }

    public interface IForm
    {
        string UniqueID { get; }
        string TypeEx { get; }
        int TypeCount { get; }
        int ClientHeight { get; }
        int ClientWidth { get; }
        Items Items { get; }
        void Close();
    }

    public class Form : IForm
    {
        private readonly Forms m_forms;

        internal Form(Forms forms, string formType, string uid, int clientHeight, int clientWidth)
        {
            m_forms = forms;
            TypeEx = formType;
            UniqueID = string.IsNullOrEmpty(uid) ? forms.NextUniqueID() : uid;
            TypeCount = forms.NextTypeCount(formType);
            ClientHeight = clientHeight;
            ClientWidth = clientWidth;
            Items = new Items();
        }

        public string UniqueID { get; private set; }
        public string TypeEx { get; private set; }
        public int TypeCount { get; private set; }
        public int ClientHeight { get; private set; }
        public int ClientWidth { get; private set; }
        public Items Items { get; private set; }

        /// <summary>
        /// A CloseBefore handler that sets BubbleEvent to false keeps the form open.
        /// </summary>
        public void Close()
        {
            EventForm eventForm = m_forms.GetEventForm(TypeEx);
            if (!eventForm.Raise("CloseBefore", UniqueID))
            {
                return;
            }

            eventForm.Raise("CloseAfter", UniqueID);
            eventForm.Raise("UnloadBefore", UniqueID);
            eventForm.Raise("UnloadAfter", UniqueID);
            m_forms.Remove(this);
        }
    }

    public class Items
    {
        private readonly Dictionary<string, Item> m_items = new Dictionary<string, Item>();

        public Item Item(string uid)
        {
            return m_items[uid];
        }

        internal void Add(string uid, int top, int left)
        {
            m_items.Add(uid, new Item { Top = top, Left = left });
        }
    }

    public class Item
    {
        public int Top { get; internal set; }
        public int Left { get; internal set; }
    }
}
