/*
 * Callback signature that receives an entry and its value when a key is removed.
 */
namespace DBManagerLib
{
  public delegate void KeyRemoved<T, S>(T entry, S value);
}
