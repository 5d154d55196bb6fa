// Namespaces that the PBOC files import and that hold no class yet.
namespace SolvaBex.Core.Infrastructure.DBViews { }
