/*
 * Empty base class holding only a parameterless constructor.
 */
using FENVATEC.Extensions;
using TIBCO.Rendezvous;

namespace FENVATEC.DATA
{
    public class DataTableBase
    {
        public DataTableBase()
        {
        }
    }
}
