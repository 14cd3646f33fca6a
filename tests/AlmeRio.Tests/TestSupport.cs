using System.Collections.Concurrent;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlmeRio.Tests;

/// <summary>
/// A fresh temporary folder, made the current directory (where SaveDataManager keeps its files)
/// until disposed.
/// </summary>
internal sealed class TempFolder : IDisposable
{
    private readonly string _previous = Directory.GetCurrentDirectory();

    public string Path { get; } = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "almerio-" + Guid.NewGuid().ToString("N"))).FullName;

    public TempFolder() => Directory.SetCurrentDirectory(Path);

    public string Write(string name, string text, System.Text.Encoding? encoding = null)
    {
        string file = System.IO.Path.Combine(Path, name);
        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file)!);
        File.WriteAllText(file, text, encoding ?? System.Text.Encoding.UTF8);
        return file;
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(_previous);
        Directory.Delete(Path, true);
    }
}

/// <summary>
/// Runs form code on one STA thread kept for all tests (Mono's WinForms posts async continuations
/// to the first UI thread), and reaches the forms' private members.
/// </summary>
internal static class Ui
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    private static readonly BlockingCollection<Action> Work = StartThread();

    private static BlockingCollection<Action> StartThread()
    {
        var work = new BlockingCollection<Action>();
        var thread = new Thread(() =>
        {
            foreach (var action in work.GetConsumingEnumerable())
            {
                action();
            }
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return work;
    }

    public static void Run(Action action)
    {
        Exception? error = null;
        using var done = new ManualResetEventSlim();
        Work.Add(() =>
        {
            try { action(); }
            catch (Exception ex) { error = ex; }
            finally
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Dispose();
                }
                done.Set();
            }
        });
        done.Wait();
        if (error != null)
        {
            throw new Exception("UI thread failed", error);
        }
    }

    public static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Any)!.GetValue(target);

    public static object? Call(object target, string method, params object?[] args) =>
        target.GetType().GetMethod(method, Any)!.Invoke(target, args);

    /// <summary>Pumps the message loop until the condition holds, for ten seconds at most.</summary>
    public static void PumpUntil(Func<bool> condition)
    {
        var limit = DateTime.Now.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.Now < limit, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
