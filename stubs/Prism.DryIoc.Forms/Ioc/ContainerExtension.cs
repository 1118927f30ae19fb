// Stand-in for Prism's container (Prism.Ioc, DryIoc there): registrations handed on to Microsoft.Extensions.DependencyInjection, and the views registered for navigation.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        T Resolve<T>();
    }

    public interface IContainerRegistry
    {
        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;
        void RegisterForNavigation<TView>() where TView : Page;
        void RegisterForNavigation<TView, TViewModel>() where TView : Page;
    }

    internal class ContainerExtension : IContainerRegistry, IContainerProvider
    {
        readonly ServiceCollection _services = new ServiceCollection();
        IServiceProvider _provider;

        /// <summary>Navigation name -> view type and its registered view model (null: by name).</summary>
        internal readonly Dictionary<string, (Type View, Type ViewModel)> Pages = new Dictionary<string, (Type, Type)>();

        // Built at the first resolve: the app registers everything before it navigates.
        internal IServiceProvider Provider => _provider ?? (_provider = _services.BuildServiceProvider());

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => _services.AddSingleton(typeof(TFrom), typeof(TTo));
        public void RegisterForNavigation<TView>() where TView : Page => Pages[typeof(TView).Name] = (typeof(TView), null);
        public void RegisterForNavigation<TView, TViewModel>() where TView : Page => Pages[typeof(TView).Name] = (typeof(TView), typeof(TViewModel));

        public T Resolve<T>() => Provider.GetRequiredService<T>();
    }
}
