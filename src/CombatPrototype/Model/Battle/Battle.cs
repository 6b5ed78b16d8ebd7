// The battle model's namespace: nothing of it is used yet.
namespace CombatPrototype.Model.Battle
{
}
