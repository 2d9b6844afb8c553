using System.Runtime.CompilerServices;

// DriverManager, WorkflowManager, GEMService and LogManager are internal; the tests reach them.
[assembly: InternalsVisibleTo("Framework.Tests")]
