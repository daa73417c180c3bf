// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary2015.Buttons;

namespace ControlLibrary2015.TabControls.CustomUserControl
{
    public delegate void TabControlCustomSelectedEventHandler(object sender, TabControlCustomSelectedEventArgs e);

    public class TabControlCustomSelectedEventArgs : EventArgs
    {
        public TabControlCustomSelectedEventArgs(TabPagePanel tabPage)
        {
            TabPage = tabPage;
        }

        /// <summary>The page that was selected.</summary>
        public TabPagePanel TabPage { get; }
    }

    /// <summary>
    /// A tab control made of a panel of pages (TabContainer, holding TabPagePanel pages) and a
    /// row of TabButton buttons (TabPanelButtons), placed above or below the pages after
    /// TabAlignment. One page is shown at a time: the SelectedTab.
    /// </summary>
    public class TabControlCustom : UserControl
    {
        private TabAlignment tabAlignment = TabAlignment.Top;
        private TabPagePanel selectedTab;

        public TabControlCustom()
        {
            TabContainer = new Panel();
            TabPanelButtons = new FlowLayoutPanel();
            Controls.Add(TabContainer);
            Controls.Add(TabPanelButtons);
        }

        /// <summary>Raised when SelectedTab changes, by the program or by a click on a tab button.</summary>
        public event TabControlCustomSelectedEventHandler Selected;

        public Panel TabContainer { get; }

        public FlowLayoutPanel TabPanelButtons { get; }

        /// <summary>Bottom puts the buttons below the pages; any other value puts them above.</summary>
        public TabAlignment TabAlignment
        {
            get { return tabAlignment; }
            set
            {
                tabAlignment = value;
                PerformLayout();
            }
        }

        /// <summary>
        /// The page shown. Setting it hides the other pages, checks the page's button and
        /// raises Selected when the page changes.
        /// </summary>
        public TabPagePanel SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (value == selectedTab)
                    return;
                selectedTab = value;
                foreach (Control page in TabContainer.Controls)
                    page.Visible = page == value;
                foreach (Control control in TabPanelButtons.Controls)
                {
                    TabButton button = control as TabButton;
                    if (button != null)
                        button.Checked = button.TabPage == value;
                }
                Selected?.Invoke(this, new TabControlCustomSelectedEventArgs(value));
            }
        }

        /// <summary>
        /// The button row is as high as its tallest button; the pages take the rest.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            int buttonsHeight = 0;
            foreach (Control button in TabPanelButtons.Controls)
                buttonsHeight = Math.Max(buttonsHeight, button.Height + button.Margin.Vertical);
            buttonsHeight += TabPanelButtons.Padding.Vertical;

            Rectangle area = DisplayRectangle;
            int pagesHeight = Math.Max(0, area.Height - buttonsHeight);
            if (tabAlignment == TabAlignment.Bottom)
            {
                TabContainer.Bounds = new Rectangle(area.X, area.Y, area.Width, pagesHeight);
                TabPanelButtons.Bounds = new Rectangle(area.X, area.Y + pagesHeight, area.Width, buttonsHeight);
            }
            else
            {
                TabPanelButtons.Bounds = new Rectangle(area.X, area.Y, area.Width, buttonsHeight);
                TabContainer.Bounds = new Rectangle(area.X, area.Y + buttonsHeight, area.Width, pagesHeight);
            }
        }
    }

    /// <summary>
    /// One page of a TabControlCustom; it behaves as a Panel.
    /// </summary>
    public class TabPagePanel : Panel
    {
        /// <summary>The page's title.</summary>
        public string TabText { get; set; }
    }

    /// <summary>
    /// A tab's button: a radio button in TabPanelButtons that, when the user clicks it, makes
    /// its TabPage the control's SelectedTab.
    /// </summary>
    public class TabButton : RadioButton
    {
        public TabButton()
        {
            LookAndFeel = new LookAndFeel(this);
        }

        public LookAndFeel LookAndFeel { get; }

        public TabPagePanel TabPage { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            TabControlCustom tabControl = Parent?.Parent as TabControlCustom;
            if (TabPage != null && tabControl != null)
                tabControl.SelectedTab = TabPage;
        }
    }
}
