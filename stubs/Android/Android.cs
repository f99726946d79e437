// Stand-in for what AllMoviesDroid calls of Android, its support library and Xamarin.Forms' Android
// platform, and for the phone (Host), which runs the app a gesture a line.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Nito.AsyncEx;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Android
{
	public static class Host
	{
		static void Main() => Run(Console.In, Console.Out);

		public static void Run(TextReader input, TextWriter output)
		{
			var activity = (Activity)Activator.CreateInstance(typeof(Host).Assembly.GetTypes().Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
			AsyncContext.Run(activity.Create);
			var size = new Rectangle(0, 0, 360, 640);
			Layout(size);
			for (string line; (line = input.ReadLine()) != null;)
			{
				var words = line.Split(' ');
				AsyncContext.Run(() =>
				{
					if (words[0] == "search")
						activity.Views.Values.OfType<SearchView>().FirstOrDefault()?.Type(words[1]);
					if (words[0] == "pick")
						Elements().OfType<Picker>().First(picker => picker.Title == words[1]).SelectedIndex = int.Parse(words[2]);
					if (words[0] == "rotate")
					{
						activity.Views.Clear();
						Layout(size = new Rectangle(0, 0, size.Height, size.Width));
					}
				});
				foreach (var cell in Elements().OfType<TextCell>())
					output.WriteLine(cell.Text);
			}
		}

		static void Layout(Rectangle size) => Elements().OfType<Page>().ToList().ForEach(page => page.Layout(size));

		// All on screen; a list's cells come from its TemplatedItems, as on a phone.
		public static IEnumerable<Element> Elements(Element element = null)
		{
			element = element ?? Application.Current.MainPage;
			var cells = element is ListView list ? list.TemplatedItems : Enumerable.Empty<Cell>();
			return new[] { element }.Concat(((IElementController)element).LogicalChildren.Concat(cells).SelectMany(Elements));
		}
	}
}

namespace Xamarin.Forms
{
	public class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
	}

	public static class Forms
	{
		public static void Init(Context activity, Bundle bundle)
		{
			Device.PlatformServices = DispatchProxy.Create<IPlatformServices, PlatformServices>();
			DependencyService.Register<ISystemResourcesProvider, SystemResources>();
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
		}

		public class PlatformServices : DispatchProxy
		{
			protected override object Invoke(MethodInfo method, object[] args) => method.Name == "GetAssemblies" ? AppDomain.CurrentDomain.GetAssemblies()
				: method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
		}

		class SystemResources : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : global::Android.App.Activity
	{
		public static int ToolbarResource { get; set; }

		protected void LoadApplication(Application application)
		{
			foreach (var page in global::Android.Host.Elements(application.MainPage).OfType<Page>())
				Registrar.Registered.GetHandlerForObject<PageRenderer>(page, this)?.SetElement(page);
		}
	}

	public class PageRenderer : IRegisterable
	{
		public PageRenderer(Context context) => Context = context;

		public Context Context { get; }
		public Page Element { get; private set; }

		public void SetElement(Page element) => OnElementChanged(new ElementChangedEventArgs<Page> { OldElement = Element, NewElement = Element = element });

		protected virtual void OnElementChanged(ElementChangedEventArgs<Page> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
		protected virtual void Dispose(bool disposing) { }
	}

	public class ElementChangedEventArgs<TElement> : EventArgs { public TElement OldElement, NewElement; }
}

namespace Android.App
{
	public class ActivityAttribute : Attribute { public string Label; public bool MainLauncher; }

	public class Activity : Context
	{
		// The layout's views, made when first asked for, as inflating it would.
		internal readonly Dictionary<int, object> Views = new Dictionary<int, object>();

		/// <summary>
		/// Unlike Android, which returns null for an id that is not in the view hierarchy, this
		/// stub makes a new view for any id and keeps it.
		/// </summary>
		public T FindViewById<T>(int id) where T : new() => (T)(Views.TryGetValue(id, out var view) ? view : Views[id] = new T());

		internal void Create() => OnCreate(null);

		protected virtual void OnCreate(Bundle bundle) { }
	}
}

namespace Android.Content { public class Context { } }

namespace Android.OS { public class Bundle { } }

namespace Android.Text { public enum InputTypes { Null } }

namespace Android.Views.InputMethods { public enum ImeAction { Search = 3 } }

namespace Android.Views { public interface IMenu { void RemoveItem(int id); } }

namespace Android.Support.V7.Widget
{
	/// <summary>
	/// Menu is always null in this stub, while the Android toolbar returns its menu.
	/// </summary>
	public class Toolbar { public Views.IMenu Menu { get; } }

	public class SearchView
	{
		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
		public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
		public int ImeOptions, InputType, MaxWidth;
		public string QueryHint;

		/// <summary>
		/// Empty here, while Android's SearchView gives up focus.
		/// </summary>
		public void ClearFocus() { }

		internal void Type(string text)
		{
			QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs { NewText = text });
			QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs { Query = text });
		}

		public class QueryTextChangeEventArgs : EventArgs { public string NewText; }

		public class QueryTextSubmitEventArgs : EventArgs { public string Query; public bool Handled; }
	}
}
