// Namespaces that the files import and that hold no class yet.
namespace Cap.Business.Contracts.ExternalInterfaces { }
namespace Cap.Infrastructure.Entities.ExternalInterfaces { }
namespace Cap.Infrastructure.Entities.User { }
namespace Cap.Persistence.Components.Common { }
namespace Cap.Persistence.Components.ExternalInterfaces { }
