namespace XTreeInterfaces {
    using System.Collections.Generic;
    
    /// <summary>
    /// A node of the tree: Collection maps each child group's name to its live list, or is null
    /// for a leaf.
    /// </summary>
    public interface IHasCollection {
        Dictionary<string, object> Collection { get; }
    }
}
