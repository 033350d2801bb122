/*
 * Contract for reading and writing one value on any given target object.
 */
namespace MetadataEditor
{
    public interface IPropertyAccessor
    {
        object Get(object target);

        void Set(object target, object value);
    }
}
