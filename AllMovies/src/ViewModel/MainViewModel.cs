/*
 * Holds what the pages bind to: fixed menu entries, the chosen entry and the movie list.
 * SearchByMenuItem downloads an item's link and fills Movies with one entry per ml-mask anchor,
 * taking the anchor's title and href.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

using AllMovies.Model;

namespace AllMovies.ViewModel
{
	public class MainViewModel : BindableObject
	{
		static readonly HttpClient _Client = new HttpClient();

		object _SelectedMenuItem;
		public object SelectedMenuItem
		{
			get{ return _SelectedMenuItem; }
			// Raises a change so the two-way bound menu selection stays in step.
			set{ _SelectedMenuItem = value; OnPropertyChanged(); }
		}

		public MasterPageItem[] MenuItems { get; } = new[] { "Genres", "Countries", "Year" }.Select(name => new MasterPageItem { Name = name }).ToArray();

		public ObservableCollection<SearchTypeMenuItem> Movies { get; } = new ObservableCollection<SearchTypeMenuItem>();

		public async Task SearchByMenuItem(SearchTypeMenuItem item)
		{
			var html = new HtmlAgilityPack.HtmlDocument();
			html.LoadHtml(await (await _Client.GetAsync(item.Link)).Content.ReadAsStringAsync());
			// Cleared only after the download and parse finish, so a failed request keeps the old
			// list.
			Movies.Clear();
			foreach (var anode in html.DocumentNode.Descendants("a").Where(anode => anode.HasClass("ml-mask")))
				Movies.Add(new SearchTypeMenuItem(item.Parent) { Name = anode.Attributes["title"].Value, Link = anode.Attributes["href"].Value });
		}
	}
}
