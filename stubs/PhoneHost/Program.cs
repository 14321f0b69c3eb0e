// Plays the phone for MEMOX: starts the app, opens its first page and turns commands read from
// standard input into taps, typing, the back button and passing time. Not the phone's code.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Phone.Shell;

Console.WriteLine("commands: tap NAME | type NAME TEXT | back | wait MS");
var app = new MEMOX.App();
PhoneApplicationService.Current.RaiseLaunching();
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
Show();
var clock = Stopwatch.StartNew();
for (string line; (line = Console.ReadLine()) != null;)
{
    // Timers tick only as commands come in: the time since the last command is applied in one
    // step, whereas on the phone a DispatcherTimer ticks on its own while the app waits for input.
    Dispatcher.UI.Advance(clock.Elapsed);
    clock.Restart();
    string[] words = line.Trim().Split(' ', 3);
    var element = words.Length > 1 ? app.RootFrame.Content.FindName(words[1]) as FrameworkElement : null;
    Console.WriteLine("> " + line);
    if (words[0] == "back" && !app.RootFrame.CanGoBack)
        break;
    else if (words[0] == "back")
        app.RootFrame.GoBack();
    else if (words[0] == "wait" && words.Length > 1 && int.TryParse(words[1], out int ms))
        Dispatcher.UI.Advance(TimeSpan.FromMilliseconds(ms));
    else if (words[0] == "tap" && element != null)
        element.PerformTap();
    else if (words[0] == "type" && element is TextBox box)
        box.Text = words.ElementAtOrDefault(2) ?? "";
    else
    {
        Console.WriteLine("no such command or element");
        continue;
    }
    Show();
}
PhoneApplicationService.Current.RaiseClosing();
Console.WriteLine("closed");

// Prints the shown page, and again once the work that it queued has run.
void Show()
{
    do
    {
        Console.WriteLine($"[{app.RootFrame.Content.GetType().FullName}]");
        foreach ((string name, FrameworkElement e) in app.RootFrame.Content.NamedElements)
            Console.WriteLine($"  {name}: {Describe(e)}{(e.Visibility == Visibility.Collapsed ? " (collapsed)" : "")}");
    }
    while (Dispatcher.UI.RunQueue());
}

static string Describe(FrameworkElement e) => e switch
{
    TextBlock t => $"\"{t.Text}\" {Paint(t.Foreground)}".TrimEnd(),
    TextBox t => $"[{t.Text}]",
    Button b => $"<{b.Content}>",
    Rectangle r => Paint(r.Fill),
    ListBox l => string.Join(" | ", (l.ItemsSource ?? Array.Empty<object>()).Cast<object>()
        .Select(item => string.Join(" ", item.GetType().GetProperties().Select(p => p.GetValue(item))))),
    _ => e.GetType().Name,
};

static string Paint(Brush brush) => brush switch
{
    SolidColorBrush s => s.Color.ToString(),
    ImageBrush { ImageSource: BitmapImage image } => Path.GetFileName(image.UriSource.OriginalString),
    _ => "",
};
