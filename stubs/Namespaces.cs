// Stands in for plug-in namespaces that the scripts only name in a using: ControlFreak2, StylizedWater, UnityEngine.AI.
namespace ControlFreak2 { }
namespace StylizedWater { }
namespace UnityEngine.AI { }
