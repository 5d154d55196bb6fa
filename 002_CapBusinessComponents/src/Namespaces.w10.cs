namespace SolvaBex.Core.PropertyProvider { }
