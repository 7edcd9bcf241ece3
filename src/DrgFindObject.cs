// Base of the finder game's objects: a DrgCollider, so a found object takes taps.
public class DrgFindObject : DrgCollider
{
}
