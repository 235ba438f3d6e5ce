// A stand-in for the Unity engine's UI namespace, which startparkingMachine.cs names and uses nothing of.
namespace UnityEngine.UI { class Text { } }
