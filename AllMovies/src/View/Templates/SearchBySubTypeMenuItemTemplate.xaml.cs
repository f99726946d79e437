/*
 * A list cell whose picker, when an item is chosen, clears the shared view model's selected menu
 * item and then searches by that item.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using AllMovies.ViewModel;
using AllMovies.Model;

namespace AllMovies.View.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchBySubTypeMenuItemTemplate : ViewCell
    {
		MainViewModel mvvm;
        
        public SearchBySubTypeMenuItemTemplate()
        {
            InitializeComponent();
            // Fetched once per cell from the application resources, so all cells act on the same
            // view model; the cast throws if that resource holds another type.
            mvvm = (MainViewModel)Application.Current.Resources["MainPageViewModel"];
        }

		async void Picker_SelectedIndexChanged(object sender, EventArgs e)
		{
            // A null selection or an item of any other type is ignored.
            if(picker.SelectedItem is SearchTypeMenuItem item)
			{
				mvvm.SelectedMenuItem = null;
				await mvvm.SearchByMenuItem(item);
			}
		}
    }
}
