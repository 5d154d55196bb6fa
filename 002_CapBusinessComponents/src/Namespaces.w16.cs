// Namespaces that the files import and that hold no class yet.
namespace SolvaBex.Core.Log { }
