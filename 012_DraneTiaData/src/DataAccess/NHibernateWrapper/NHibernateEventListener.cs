/*
 * Adapts NHibernate's post-load, pre-insert, pre-update and pre-delete events to the program's
 * IEventListener, passing on only the event's entity. Every pre-event handler returns false; in
 * NHibernate a true return vetoes the operation, so these handlers never cancel an insert, update
 * or delete. The async handlers check for cancellation, then await the wrapped listener.
 */
using DraneTia.Data.DataAccess.Sessions;

using NHibernate.Event;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
    internal sealed class NHibernateEventListener : IPostLoadEventListener, IPreUpdateEventListener, IPreInsertEventListener, IPreDeleteEventListener
	{		
        /// <summary>
        /// The program's listener, required non-null at construction; it receives each event's
        /// entity.
        /// </summary>
        IEventListener _eventListener;

        public NHibernateEventListener(IEventListener eventListener)
		{
            if (eventListener == null)
                throw new ArgumentNullException("eventListener");

            _eventListener = eventListener;
		}

        public void OnPostLoad(PostLoadEvent @event)
		{
            if (@event == null)
                throw new ArgumentNullException("event");

            _eventListener.OnPostLoad(@event.Entity);
		}

        public bool OnPreDelete(PreDeleteEvent @event)
        {
            if (@event == null)
                throw new ArgumentNullException("event");

            _eventListener.OnPreDelete(@event.Entity);
            // Returning false lets NHibernate go on with the delete after the wrapped listener has
            // run. If the listener throws, the exception propagates out of the event.
            return false;
        }

        public async Task<bool> OnPreDeleteAsync(PreDeleteEvent @event, CancellationToken cancellationToken)
        {
            if (@event == null)
                throw new ArgumentNullException("event");

            // Cancellation is checked before the listener is called, so a cancelled token never
            // reaches the wrapped listener for this event.
            cancellationToken.ThrowIfCancellationRequested();

            await _eventListener.OnPreDeleteAsync(@event.Entity, cancellationToken);
            return false;
        }

        public bool OnPreInsert(PreInsertEvent @event)
        {
            if (@event == null)
                throw new ArgumentNullException("event");

            _eventListener.OnPreInsert(@event.Entity);
            // False lets the insert proceed.
            return false;
        }

        public async Task<bool> OnPreInsertAsync(PreInsertEvent @event, CancellationToken cancellationToken)
        {
            if (@event == null)
                throw new ArgumentNullException("event");

            cancellationToken.ThrowIfCancellationRequested();

            await _eventListener.OnPreInsertAsync(@event.Entity, cancellationToken);
            return false;
        }

        public bool OnPreUpdate(PreUpdateEvent @event)
        {
            if (@event == null)
                throw new ArgumentNullException("event");

            _eventListener.OnPreUpdate(@event.Entity);
            // False lets the update proceed.
            return false;
        }

        public async Task<bool> OnPreUpdateAsync(PreUpdateEvent @event, CancellationToken cancellationToken)
        {
            if (@event == null)
                throw new ArgumentNullException("event");

            cancellationToken.ThrowIfCancellationRequested();

            await _eventListener.OnPreUpdateAsync(@event.Entity, cancellationToken);
            return false;
        }
    }
}
