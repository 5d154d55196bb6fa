// Namespaces that the files import and that hold no class yet.
namespace Cap.Infrastructure.Admin.Communications { }
namespace Cap.Infrastructure.Resource.Caching.Implementation { }
