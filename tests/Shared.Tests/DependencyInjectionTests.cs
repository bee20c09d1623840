using System;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.Shared.Utility.DependencyInjection;
using DraneTia.Shared.Utility.Threading;
using Xunit;

namespace DraneTia.Shared.Tests
{
    public interface IClock { DateTime Now { get; } }
    public interface IGreeter { string Greet(string name); }

    /// <summary>
    /// Has no lifestyle; the tests expect the same instance on every resolve.
    /// </summary>
    [Service]
    public class FixedClock : IClock { public DateTime Now => new DateTime(2024, 5, 1); }

    /// <summary>
    /// Transient: each resolve builds a new greeter.
    /// </summary>
    [Service(Lifestyle = LifestyleType.Transient)]
    public class ClockGreeter : IGreeter
    {
        private readonly IClock _clock;
        public ClockGreeter(IClock clock) { _clock = clock; }
        public string Greet(string name) => name + " " + _clock.Now.ToString("yyyy-MM-dd");
    }

    public class Tracked : IDisposable
    {
        public bool Disposed { get; private set; }
        public void Dispose() => Disposed = true;
    }

    public class DependencyInjectionTests
    {
        /// <summary>
        /// Runs the work on a new thread and returns its result or the exception, so a failure
        /// stays observable rather than escaping that thread.
        /// </summary>
        private static object OnOtherThread(Func<object> work)
        {
            object result = null;
            var thread = new Thread(() => { try { result = work(); } catch (Exception ex) { result = ex; } });
            thread.Start();
            thread.Join();
            return result;
        }

        [Fact]
        public void ServiceLocatorRegistersServiceAttributesAndResolvesWithDependencies()
        {
            // The registry takes the [Service] classes of this test assembly.
            using (var locator = new ServiceLocator(new AssemblyServiceRegistry(typeof(FixedClock).Assembly)))
            {
                var greeter = locator.Resolve<IGreeter>();
                Assert.Equal("Anna 2024-05-01", greeter.Greet("Anna"));
                Assert.NotSame(greeter, locator.Resolve<IGreeter>());
                Assert.Same(locator.Resolve<IClock>(), locator.Resolve(typeof(IClock)));
            }
        }

        [Fact]
        public void ChildContainerResolvesWhatOnlyItsParentHolds()
        {
            using (var parent = new DependencyContainer())
            using (var child = new DependencyContainer())
            {
                parent.AddComponent("clock", typeof(IClock), typeof(FixedClock), LifestyleType.Singleton);
                child.AddComponent("greeter", typeof(IGreeter), typeof(ClockGreeter), LifestyleType.Transient);
                // IClock is only in the parent, so the child must fall back on it to build the
                // greeter.
                child.SetParentResolver(parent);
                Assert.Equal("Bo 2024-05-01", child.Resolve<IGreeter>().Greet("Bo"));
                Assert.Equal(LifestyleType.Transient, child.GetLifeStyleType("greeter"));
                // A parent does not see its child's registrations; asking about one throws.
                Assert.Throws<ArgumentException>(() => parent.GetLifeStyleType("greeter"));
            }
        }

        [Fact]
        public void UndefinedLifestyleIsRejected()
        {
            using (var container = new DependencyContainer())
            {
                // A rejected registration must leave nothing behind.
                Assert.Throws<ArgumentException>(() => container.AddComponent("clock", typeof(IClock), typeof(FixedClock), LifestyleType.Undefined));
                Assert.False(container.HasComponent("clock"));
            }
        }

        [Fact]
        public void ThreadLifestyleGivesOneInstancePerThread()
        {
            using (var container = new DependencyContainer())
            {
                container.AddComponent("tracked", typeof(Tracked), LifestyleType.Thread);
                var here = container.Resolve<Tracked>();
                Assert.Same(here, container.Resolve<Tracked>());
                // Another thread gets an instance of its own.
                var there = OnOtherThread(() => container.Resolve<Tracked>());
                Assert.NotSame(here, there);
            }
        }

        [Fact]
        public void PerRequestInstanceLivesForOneOperationScope()
        {
            using (var container = new DependencyContainer())
            {
                container.AddComponent("tracked", typeof(Tracked), LifestyleType.PerRequest);
                Tracked first = null;
                // Within a scope, one instance serves every resolve and is disposed when the scope
                // ends.
                OperationContext.Scope(() =>
                {
                    first = container.Resolve<Tracked>();
                    Assert.Same(first, container.Resolve<Tracked>());
                });
                Assert.True(first.Disposed);

                Tracked second = null;
                OperationContext.Scope(() => second = container.Resolve<Tracked>());
                Assert.NotSame(first, second);
            }
        }

        [Fact]
        public async Task PerRequestInstanceLivesUntilAnAsyncScopeCompletes()
        {
            using (var container = new DependencyContainer())
            {
                container.AddComponent("tracked", typeof(Tracked), LifestyleType.PerRequest);
                Tracked first = null;
                // An async scope keeps the instance across awaits and disposes it only after the
                // task completes.
                await OperationContext.Scope(async () =>
                {
                    await Task.Delay(10);
                    first = container.Resolve<Tracked>();
                    Assert.False(first.Disposed);
                    Assert.Same(first, container.Resolve<Tracked>());
                });
                Assert.True(first.Disposed);
            }
        }

        [Fact]
        public void PerRequestOutsideAScopeNeedsTheCreatingThreadOrAThreadController()
        {
            using (var container = new DependencyContainer())
            {
                container.AddComponent("tracked", typeof(Tracked), LifestyleType.PerRequest);
                // Outside a scope, the thread that made the container gets one shared instance.
                Assert.Same(container.Resolve<Tracked>(), container.Resolve<Tracked>());

                Tracked onController = null;
                var finished = new ManualResetEventSlim();
                var settings = new ThreadSettings { ThreadType = ThreadType.CustomThread };
                settings.ThreadFinished += (s, e) => finished.Set();
                // On a ThreadController thread the instance is disposed once that thread's work
                // ends.
                ThreadController.QueueUserWorkItem(() => onController = container.Resolve<Tracked>(), settings);
                Assert.True(finished.Wait(TimeSpan.FromSeconds(10)));
                // Disposal may trail ThreadFinished, hence the wait.
                Assert.True(SpinWait.SpinUntil(() => onController.Disposed, 5000));

                // A plain thread outside any scope is refused.
                Assert.IsType<InvalidOperationException>(OnOtherThread(() => container.Resolve<Tracked>()));
            }
        }
    }
}
