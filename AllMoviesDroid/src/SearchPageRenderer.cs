/*
 * Android renderer for SearchPage that binds the activity's toolbar SearchView to the page. On
 * first attach it binds the search view and registers the page's orientation callback, which
 * rebinds it from the current layout. Typing pushes the new text into the page's SearchText.
 * Submitting clears focus, then calls the page's submit method and its optional SearchCommand with
 * the query. Dispose detaches both handlers.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Support.V7.Widget;
using AllMovies.Droid;
using AllMovies.View;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Support.V7.Widget.SearchView;

[assembly: ExportRenderer(typeof(SearchPage), typeof(SearchPageRenderer))]

namespace AllMovies.Droid
{
    class SearchPageRenderer : PageRenderer
    {
        SearchView searchView;
        Android.Support.V7.Widget.Toolbar toolbar;

        public SearchPageRenderer(Context c) : base(c)
        {
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Page> e)
        {
            base.OnElementChanged(e);
            // Binding runs only when a new page attaches with no previous one, so it happens once
            // per page.
            if (e?.NewElement == null || e?.OldElement != null)
            {
                return;
            }


            (Element as SearchPage).OnOrientationChange = () =>
            {
                // After rotation the view is looked up again and handlers are re-attached to the
                // search view found then.
                AddSearchToToolBar();
            };
            AddSearchToToolBar();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (searchView != null)
                {
                    searchView.QueryTextChange -= OnQueryTextChangeSearchView;
                    searchView.QueryTextSubmit -= searchView_QueryTextSubmit;
                }
                toolbar?.Menu?.RemoveItem(2131689472);
                // Base disposal sits inside the try, so an exception from unhooking or from the
                // base call is caught and ignored.
                base.Dispose(disposing);
            }
            catch (System.Exception)
            {
            }
        }

        private void OnQueryTextChangeSearchView(object sender, QueryTextChangeEventArgs e)
        {
            searchView_QueryTextChange(sender, e);
        }

        void AddSearchToToolBar()
        {
            // The toolbar and search view belong to the hosting activity's layout, not to this
            // renderer's own view.
            var currentContext = Context as MainActivity;
            toolbar = currentContext.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                searchView = currentContext.FindViewById<SearchView>(Resource.Id.searchView);
                if (searchView != null)
                {
                    // Detaching before attaching leaves exactly one subscription even when this
                    // method runs again after each rotation.
                    searchView.QueryTextChange -= OnQueryTextChangeSearchView;
                    searchView.QueryTextChange -= OnQueryTextChangeSearchView;
                    searchView.QueryTextChange += OnQueryTextChangeSearchView;
                    searchView.QueryTextSubmit -= searchView_QueryTextSubmit;
                    searchView.QueryTextSubmit += searchView_QueryTextSubmit;
                    searchView.ImeOptions = (int)Android.Views.InputMethods.ImeAction.Search;
                    searchView.InputType = (int)Android.Text.InputTypes.Null;
                    // int.MaxValue lets the search view stretch across the toolbar.
                    searchView.MaxWidth = int.MaxValue;
                    searchView.QueryHint = "Search";
                }
            }
        }

        void searchView_QueryTextSubmit(object sender, QueryTextSubmitEventArgs e)
        {
            searchView.ClearFocus();
            // Marking the event handled tells the SearchView the submit was consumed here.
            e.Handled = true;
            var page = Element as SearchPage;
            // The page's own callback runs first, then the bound command if one is set.
            page.SearchSubmited(e.Query);
            page.SearchCommand?.Execute(e.Query);
        }

        /// <summary>
        /// A null event gives the page a null SearchText.
        /// </summary>
        void searchView_QueryTextChange(object sender, QueryTextChangeEventArgs e)
        {
            (Element as SearchPage).SearchText = e?.NewText;
        }
    }
}
