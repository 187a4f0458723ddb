/*
 * Pairs a key with a display value for combo-box items; the box shows ToString, which gives an
 * empty string for a null value.
 */
namespace ZalneNex
{
    /// <summary>
    /// 下拉框项：键与显示值
    /// </summary>
    public class ItemKeyValue<K, V>
    {
        public K Key;
        public V Value;

        public ItemKeyValue(K key, V value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }
}
