/*
 * Navigation page that blanks back-button titles. The root-taking constructor clears the root
 * page's title directly. Both constructors hook Pushed so that every later page gets an empty
 * title through SetBackButtonTitle.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GALLANORNavigationPage : NavigationPage
    {
        public GALLANORNavigationPage()
        {
            InitializeComponent();
            // With no root page here, only pages pushed later get the empty title.
            Pushed += (sender, e) => SetBackButtonTitle(e.Page);
        }

        public GALLANORNavigationPage(Page root) : base(root)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(root, "");
            Pushed += (sender, e) => SetBackButtonTitle(e.Page);

        }


        /// <summary>
        /// Applied to each page pushed later; the root gets it in the constructor.
        /// </summary>
        public void SetBackButtonTitle(Page page)
        {
            NavigationPage.SetBackButtonTitle(page, "");
        }

    }
}
