// Namespaces that the files import and that hold no class yet.
namespace Cap.Business.Components.ExternalInterfaces { }
namespace Cap.Business.Contracts.CustomInfos { }
namespace Cap.Business.Contracts.ExternalInterfaces { }
namespace Cap.Infrastructure.Entities.Common { }
namespace Cap.Infrastructure.Entities.ExternalInterfaces { }
namespace Cap.Infrastructure.Entities.FundingAnalysis { }
namespace Cap.Infrastructure.Entities.User { }
namespace Cap.Persistence.Components.Common { }
namespace Cap.Persistence.Components.ExternalInterfaces { }
namespace SolvaBex.Core.Infrastructure.DBViews { }
