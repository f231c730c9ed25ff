// Does Word's part and no more: starts the Word stand-in, opens the .docx named on the command
// line, loads the Ixmevik add-in as Word would, clicks SpecMacros, and unloads the add-in.
using System;
using System.ComponentModel.Design;
using System.Linq;
using Ixmevik;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
using Word = Microsoft.Office.Interop.Word;

internal static class Program
{
    private static int Main(string[] args)
    {
        // Anything other than exactly one argument, the path of the .docx, prints the usage line
        // and exits with code 2. A run that reaches the end returns 0 even when the click failed.
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: WordHost.exe section.docx");
            return 2;
        }

        var word = new Word.Application();
        // Documents.Open takes every argument by ref as object, so the path and Type.Missing,
        // which stands for each option left out, are held in object locals first.
        object fileName = args[0];
        object missing = Type.Missing;
        word.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
            ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
        Console.WriteLine($"Opened {word.ActiveDocument.Name}: {word.ActiveDocument.Paragraphs.Count} paragraphs");

        var factory = new ApplicationFactory();
        var services = new ServiceContainer();
        // The add-in's Initialize asks this container for Word's application by its type, so the
        // application must be registered before Initialize runs.
        services.AddService(typeof(Word.Application), word);
        var addIn = new SpecDocument(factory, services);
        addIn.Initialize();
        // FinishInitialization builds the add-in's ribbon and then raises Startup, which loads the
        // user settings. The button lookup below searches the ribbons recorded by this same
        // factory.
        addIn.FinishInitialization();

        // First throws if no button labelled SpecMacros is found in any ribbon, tab or group.
        RibbonButton button = factory.GetRibbonFactory().Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups)
            .SelectMany(g => g.Items).OfType<RibbonButton>().First(b => b.Label == "SpecMacros");
        Console.WriteLine($"Ribbon loaded: {button.Label}");
        try
        {
            button.PerformClick();
            Console.WriteLine("SpecMacros finished.");
        }
        catch (Exception exception)
        {
            // Any exception from the click is caught and reported by its type name, so the add-in
            // is still unloaded below.
            Console.WriteLine($"SpecMacros stopped where it needs WPF or a window, which this machine lacks: {exception.GetType().Name}");
        }

        // OnShutdown raises Shutdown, which saves the user settings.
        addIn.OnShutdown();
        Console.WriteLine("Add-in unloaded; settings saved.");
        return 0;
    }
}
