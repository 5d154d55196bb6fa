// Namespaces that the quotation files import and that hold no class yet.
namespace Cap.Infrastructure.Entities.Descriptions { }
namespace Cap.Infrastructure.Entities.PersistenceTM { }
namespace Cap.Persistence.Components.Descriptions { }
namespace Cap.Utility.Exceptions { }
namespace Cap.Infrastructure.Entities.WorkList.WorkListListItem { }
namespace Cap.Persistence.Components.ApplicationStageTM { }
