/*
 * Builds menu entries whose Name setter fills SubItems: "Genres" and "Countries" parse
 * Base64-encoded HTML for links, "Year" generates one search link per year, and other names add
 * nothing. Each child item keeps a reference to its parent entry.
 */
using System;
using System.Linq;
using System.Text;

namespace AllMovies.Model
{
	public class MasterPageItem
	{
		string _Name;
		public string Name
		{
			get{ return _Name; }
			set
			{
				_Name = value;
				// SubItems is never cleared here, so assigning a handled name again appends
				// another set of entries.
				switch (_Name){
					case "Genres":
						SetSubItems(Encoding.ASCII.GetString(Convert.FromBase64String(GetSubItemIndex.GenreIndexHTML)));
						break;
					case "Countries":
						SetSubItems(Encoding.ASCII.GetString(Convert.FromBase64String(GetSubItemIndex.ContriesHTML)));
						break;
					case "Year":
					{
						// Runs from 2018 down to 1969 inclusive, so it adds 50 entries, newest
						// first.
						for (int Year = 2018; Year >= 1969; Year--)
						{
							SubItems.Add
							(
								new SearchTypeMenuItem(this)
								{
									Name = Year.ToString(),
									Link ="http://putlockers.gs/search-movies/"+Year.ToString()+".html"
								}
							);
						}
						break;
					}
					default:
						break;
				}
			}
		}
		void SetSubItems(string html){
			var document = new HtmlAgilityPack.HtmlDocument();

			document.LoadHtml(html);
			// Keeps only anchors whose class is exactly "btn btn-successful" and that have both
			// title and href. The null-conditional skips anchors that have no class.
			var links = document.DocumentNode.Descendants("a").Where(anode => anode.Attributes["class"]?.Value == "btn btn-successful" && anode.Attributes.Contains("title") && anode.Attributes.Contains("href"));

			foreach (var item in links)
			{
				var name = item.Attributes["title"].Value;
				var link = item.Attributes["href"].Value;

				SubItems.Add(new SearchTypeMenuItem(this) { Name = name ,Link=link});
			}

		}
		public string ImageSource { get; set; }
		public Type Type { get; set; }
		/// <summary>
		/// This initializer runs before an object initializer assigns Name, so the setter can
		/// already add to the collection.
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<SearchTypeMenuItem> SubItems { get; set; } = new System.Collections.ObjectModel.ObservableCollection<SearchTypeMenuItem>();

	}

	public class SearchTypeMenuItem
	{
		public MasterPageItem Parent { get; set; }
		public SearchTypeMenuItem(MasterPageItem parent)
		{
			Parent = parent;
		}
		public string Name { get; set; }
		public string Link { get; set; }
	}
}
