/*
 * Drives the app through Android.Host with newline-separated gestures and checks the cell texts
 * printed after each one, plus the sub items that menu entries produce.
 */
using System.IO;
using System.Linq;
using Xunit;

using AllMovies.Model;
using AllMovies.View;

public class AppTests
{
	static string Run(string gestures)
	{
		var output = new StringWriter();
		Android.Host.Run(new StringReader(gestures), output);
		return output.ToString();
	}

	[Fact]
	public void MenuItemsListTheirSubItems()
	{
		// The four entries' sub items are flattened in order, so the last item comes from Year.
		var items = new[] { "Genres", "Countries", "Search", "Year" }.SelectMany(name => new MasterPageItem { Name = name }.SubItems).ToList();
		Assert.Equal("Action Comedy Drama France Japan USA 2018 1969", string.Join(" ", items.Take(7).Append(items[55]).Select(item => item.Name)));
		Assert.Equal("http://putlockers.gs/search-movies/1969.html", items.Last().Link);
	}

	[Fact]
	public void PickingASubItemListsItsMovies()
	{
		Assert.Equal("Amelie\nRan\nBack to the Future\nRan\nBack to the Future\nRan\n", Run("pick Countries 0\npick Year 33\npick Year -1\npick Genres 2\n"));
	}

	[Fact]
	public void SearchingAfterATurnListsWhatTheSiteFinds()
	{
		// Rotate swaps 360x640 to 640x360 before any search; each search line types and submits
		// one word.
		Assert.Equal("Heat\n", Run("rotate\nsearch heat\nsearch nothing\n"));
		// SearchText holds the last query typed.
		Assert.Equal("nothing", Android.Host.Elements().OfType<SearchPage>().Single().SearchText);
	}
}
