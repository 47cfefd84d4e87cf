/*
 * Base entity holding command data and an untyped owner, stored by SetOwner and cast back by
 * Owner<T>.
 */
using RevitTool;

namespace RevitModel
{
    public class Hi_BdrTmEntity
    {
        public Hi_TCommandData m_Cmd = null;
        object m_Owner = null;
        public T Owner<T>()
        {
            return (T)m_Owner;
        }
        public void SetOwner<T>(T value)
        {
            m_Owner = value;
        }
    }
}
