// Stand-in for OpenNETCF.IoC: the root work item's service lookup. Nothing in this program
// registers a service, so every lookup finds none.
namespace OpenNETCF.IoC
{
    public static class RootWorkItem
    {
        public static ServiceCollection Services { get; } = new ServiceCollection();
    }

    public class ServiceCollection
    {
        /// <summary>The registered service of that type, or null when none is registered.</summary>
        public TService Get<TService>() where TService : class => null;
    }
}
