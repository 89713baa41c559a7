// Stand-in for the character-controller package's two interfaces. Its player controller, which
// calls them, is not rebuilt: the host calls Interact and Collect as it would.
namespace SUPERCharacter
{
    public interface IInteractable
    {
        bool Interact();
    }

    public interface ICollectable
    {
        void Collect();
    }
}
