// Namespaces that the game's files import but use nothing from yet (plug-ins and generated code).
namespace ExitGames.Client.Photon { }
namespace ClientData { }
namespace UnityEngine.Networking { }
namespace DG.Tweening { }
namespace COMTableManager { }
namespace NodeCanvas.Framework { }
namespace ParadoxNotion { }
namespace ParadoxNotion.Design { }
namespace Zaldara { }
