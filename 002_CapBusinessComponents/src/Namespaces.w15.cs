// Namespaces that the quotation files import and that hold no class yet.
namespace Cap.Infrastructure.Entities.Descriptions { }
namespace Cap.Infrastructure.Entities.PersistenceTM { }
namespace Cap.Persistence.Components.Descriptions { }
namespace Cap.Persistence.Components.PersistenceTM { }
namespace Cap.Utility { }
namespace Cap.Utility.Exceptions { }
