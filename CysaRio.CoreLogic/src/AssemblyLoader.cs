/*
 * Subclasses the framework assembly loader, adding nothing beyond the parameterless base
 * constructor.
 */
namespace CysaRio.CoreLogic
{
    public   class AssemblyLoader : CysaRio.Framework.AssemblyLoader
    {

        public AssemblyLoader() : base()
        {

        }

    }
}
