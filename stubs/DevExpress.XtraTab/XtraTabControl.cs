// Stand-in for DevExpress.XtraTab, written for this project from how its forms call it:
// WinForms tabs whose pages can be hidden (PageVisible) without losing their place or index.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage selected;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        /// <summary>All pages, hidden ones included; only the visible ones show as tabs.</summary>
        public new XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage ?? selected; }
            set
            {
                selected = value;
                if (value != null && base.TabPages.Contains(value)) SelectedTab = value;
            }
        }

        /// <summary>Index of the selected page among all pages, hidden ones included.</summary>
        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null; }
        }

        /// <summary>Shows or hides a page's tab, keeping the pages' order.</summary>
        internal void ShowPage(XtraTabPage page)
        {
            if (!page.PageVisible) { base.TabPages.Remove(page); return; }
            if (base.TabPages.Contains(page)) return;
            int at = 0;
            for (int i = 0; i < TabPages.IndexOf(page); i++)
                if (TabPages[i].PageVisible) at++;
            base.TabPages.Insert(at, page);
            if (page == selected) SelectedTab = page;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;

        internal XtraTabControl TabControl;

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                pageVisible = value;
                if (TabControl != null) TabControl.ShowPage(this);
            }
        }
    }

    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages) Add(page);
        }

        protected override void InsertItem(int index, XtraTabPage page)
        {
            base.InsertItem(index, page);
            page.TabControl = owner;
            owner.ShowPage(page);
        }
    }
}
