using Xunit;

// The tests share the programs' configuration file, settings and GDI+/WinForms state: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
