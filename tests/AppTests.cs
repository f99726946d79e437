using System.Linq;
using Xunit;

using AllMovies.Model;

public class AppTests
{
	[Fact]
	public void MenuItemsListTheirSubItems()
	{
		var items = new[] { "Genres", "Countries", "Search", "Year" }.SelectMany(name => new MasterPageItem { Name = name }.SubItems).ToList();
		Assert.Equal("Action Comedy Drama France Japan USA 2018 1969", string.Join(" ", items.Take(7).Append(items[55]).Select(item => item.Name)));
		Assert.Equal("http://putlockers.gs/search-movies/1969.html", items.Last().Link);
	}
}
