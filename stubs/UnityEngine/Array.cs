// A plain stand-in for UnityScript's Array, not Unity's own: the conversion from a built-in array that
// zalrenoSpawner.Init's callers rely on, and ToBuiltin.
namespace UnityScript.Lang
{
    public class Array
    {
        System.Array items;

        public static implicit operator Array(System.Array items) => new Array { items = items };

        public System.Array ToBuiltin(System.Type type)
        {
            var builtin = System.Array.CreateInstance(type, items.Length);
            System.Array.Copy(items, builtin, items.Length);
            return builtin;
        }
    }
}
