// Namespaces that the Reports and AssetSearch files import and that hold no class yet.
namespace Cap.Business.Components.ExternalInterfaces { }
namespace Cap.Business.Contracts.CustomInfos { }
namespace Cap.Infrastructure.Entities.Common { }
namespace Cap.Infrastructure.Entities.FundingAnalysis { }
namespace Cap.Infrastructure.Entities.Proposal { }
namespace Cap.Persistence.Components.Proposal { }
