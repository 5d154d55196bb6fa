namespace Cap.Infrastructure.Caching.Controls { }
namespace Cap.Persistence.DataContracts { }
