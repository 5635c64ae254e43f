/*
 * Base class for the bootstrappers. Run builds an Autofac container, resolves the view factory so
 * the subclass can register views, and then starts the application.
 */
using Autofac;
using Factories;

namespace Bootstrapping
{
    /// <summary>
    /// Builds the container, registers the views, then starts the application.
    /// </summary>
    public abstract class AutofacBootstrapper
    {
        public void Run()
        {
            var builder = new ContainerBuilder();
            ConfigureContainer(builder);
            var container = builder.Build();
            RegisterViews(container.Resolve<IViewFactory>());
            StartApplication();
        }

        protected virtual void ConfigureContainer(ContainerBuilder builder)
        {
            // Registered as a single instance. An override must call this base method or register
            // IViewFactory itself, because Run resolves IViewFactory.
            builder.RegisterType<ViewFactory>().As<IViewFactory>().SingleInstance();
        }

        protected abstract void RegisterViews(IViewFactory viewFactory);

        protected virtual void StartApplication()
        {
        }

        protected virtual void StartApplication(bool isWhatsNEW)
        {
        }

        public virtual void RebaseApplication(bool IsLoggedIn)
        {
        }
    }
}
