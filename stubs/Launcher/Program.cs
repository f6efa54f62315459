// Starts the app as Android would (see Host.cs), prints the window's page at start and at each
// change, and hands each link typed to the running activity; an empty line ends it.
using Microsoft.Maui.Controls;

var activity = Host.Start(args.FirstOrDefault());
var window = Application.Current!.Windows[0];
Print(window.Page);
window.PropertyChanged += (_, e) =>
{
    if (e.PropertyName == nameof(Window.Page))
        Print(window.Page);
};
while (Console.ReadLine() is { Length: > 0 } line)
{
    if (!Host.Deliver(activity, line))
        Console.WriteLine($"no activity takes {line}");
}

static void Print(Page? page)
{
    var shown = page is NavigationPage navigation ? navigation.CurrentPage : page;
    Console.WriteLine($"page: {shown?.GetType().Name} \"{shown?.Title}\"");
}
