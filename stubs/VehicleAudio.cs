// Stand-in for the EVP vehicle physics plug-in's engine sound: a behaviour that the game switches on
// and off through enabled; it plays nothing.
namespace EVP
{
    public class VehicleAudio : UnityEngine.MonoBehaviour { }
}
