/*
 * Shows the view model's Movies by name, starts a site search for a submitted query, and reports
 * when its size flips between portrait and landscape.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

using AllMovies.Model;
using AllMovies.ViewModel;

namespace AllMovies.View
{
	public class SearchPage : ContentPage
	{
		/// <summary>
		/// Null until the first size allocation, so the first layout never counts as a turn.
		/// </summary>
		bool? _Landscape;

		public SearchPage()
		{
			var movies = new ListView { ItemTemplate = new DataTemplate(typeof(TextCell)) };
			movies.ItemTemplate.SetBinding(TextCell.TextProperty, "Name");
			movies.SetBinding(ListView.ItemsSourceProperty, "Movies");
			Content = movies;
		}

		public Action OnOrientationChange { get; set; }
		public ICommand SearchCommand { get; set; }
		public string SearchText { get; set; }

		public async void SearchSubmited(string query)
		{
			// Needs the MainViewModel binding context that App sets; the query goes straight into
			// the search URL.
			await ((MainViewModel)BindingContext).SearchByMenuItem(new SearchTypeMenuItem(null) { Link = "http://putlockers.gs/search-movies/" + query + ".html" });
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			// Example: 360x640, then 640x360, gives false, then true, so the callback fires once.
			if (_Landscape != null && _Landscape != width > height)
				OnOrientationChange?.Invoke();
			_Landscape = width > height;
		}
	}
}
