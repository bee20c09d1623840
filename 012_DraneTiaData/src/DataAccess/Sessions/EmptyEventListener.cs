/*
 * No-op IEventListener. The synchronous hooks are virtual, so a subclass overrides only the events
 * it needs, while the async hooks are not virtual and always return a completed task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.Data.DataAccess.Sessions
{
  public class EmptyEventListener : IEventListener
  {
    public virtual void OnPostLoad(object entity)
    {
    }

    // OUTPUT: does not do anything -> just empty class
    public Task OnPreDeleteAsync(object entity, CancellationToken cancellationToken = default)
    {
      return Task.CompletedTask;
    }

    public virtual void OnPreDelete(object entity)
    {
    }

    /// <summary>
    /// This async path never calls OnPreInsert, so overriding the synchronous hook does not change
    /// it.
    /// </summary>
    public Task OnPreInsertAsync(object entity, CancellationToken cancellationToken = default)
    {
      return Task.CompletedTask;
    }

    public virtual void OnPreInsert(object entity)
    {
    }

    public Task OnPreUpdateAsync(object entity, CancellationToken cancellationToken = default)
    {
      return Task.CompletedTask;
    }

    public virtual void OnPreUpdate(object entity)
    {
    }
  }
}
