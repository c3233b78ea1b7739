using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Gmail Notifier Pro")]
[assembly: AssemblyVersion("5.3.5.0")]
[assembly: InternalsVisibleTo("GmailNotifierPro.Tests")]
