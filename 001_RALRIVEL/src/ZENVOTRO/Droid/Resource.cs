#pragma warning disable 1591

namespace RALRIVEL.Droid {
    
    
    public partial class Resource {
    }
}
#pragma warning restore 1591
