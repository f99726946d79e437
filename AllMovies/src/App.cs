/*
 * Builds the root page: a flyout whose menu list and search page all inherit one MainViewModel as
 * binding context, which is also stored in the app resources.
 */
using Xamarin.Forms;

using AllMovies.View;
using AllMovies.View.Templates;
using AllMovies.ViewModel;

namespace AllMovies
{
	public class App : Application
	{
		public App()
		{
			var mvvm = new MainViewModel();
			Resources["MainPageViewModel"] = mvvm;
			var menu = new ListView { ItemTemplate = new DataTemplate(typeof(SearchBySubTypeMenuItemTemplate)) };
			menu.SetBinding(ListView.ItemsSourceProperty, "MenuItems");
			// Two-way, so a tapped menu item is written back to SelectedMenuItem.
			menu.SetBinding(ListView.SelectedItemProperty, "SelectedMenuItem", BindingMode.TwoWay);
			MainPage = new FlyoutPage
			{
				BindingContext = mvvm,
				Flyout = new ContentPage { Title = "AllMovies", Content = menu },
				Detail = new NavigationPage(new SearchPage())
			};
		}
	}
}
