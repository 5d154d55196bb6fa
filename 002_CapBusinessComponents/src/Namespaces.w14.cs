// Namespaces that the files import and that hold no class yet.
namespace Cap.Business.Contracts.ExternalServices { }
namespace Cap.Persistence.Components.PersistenceTM { }
namespace Cap.Utility { }
