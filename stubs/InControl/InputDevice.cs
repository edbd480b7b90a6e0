// Stand-in for the InControl input library's InputDevice, which no registry serves. The game only
// names the type, so it has no members.
namespace InControl
{
	public class InputDevice
	{
	}
}
