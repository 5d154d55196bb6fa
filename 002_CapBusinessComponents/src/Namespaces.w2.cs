// Namespaces that the work-queue process and the event codes import and that hold no class yet.
namespace Cap.Infrastructure.Entities.Application.Calculator { }
namespace Cap.Infrastructure.Entities.CommonBulk { }
namespace Cap.Infrastructure.Entities.FODForm { }
namespace Cap.Infrastructure.Entities.Interfaces { }
namespace Cap.Infrastructure.Entities.Letters { }
namespace Cap.Persistence.Components.ExternalInterface { }
namespace Cap.Persistence.Components.MTOFCalculator { }
namespace ELBEREN.Persistence.UnitOfWork { }
namespace Infrastructure.Entities.DataTable { }
namespace Infrastructure.Entities.ExternalInterface { }
