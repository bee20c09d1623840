/*
 * Gives service objects idempotent start and stop through explicit IServiceLocatorObject members.
 * A protected flag records whether the object is running. The interface's start and stop members
 * check that flag, flip it, call the subclass's abstract StartOperations or StopOperations, and
 * then raise the matching event.
 */
using System;

namespace Galbemex.Core.v2.Patterns
{
    /// <summary>
    /// This class is an abstract base class for all serviceLocatorObjects.
    /// </summary>
    public abstract class ServiceLocatorObjectBase : IServiceLocatorObject
    {
        private event EventHandler m_operationStarted;

        private event EventHandler m_operationStopped;

        protected bool m_serviceRunning = false;

        private IServiceLocatorObject IServiceLocatorObject
        {
            get
            {
                return this as IServiceLocatorObject;
            }
        }

        void IServiceLocatorObject.StartOperations()
        {
            if (m_serviceRunning)
            {
                return;
            }
            // The flag is set before the subclass runs. If that start throws, the object stays
            // marked as running and no OperationStarted event is raised, so a later start is
            // ignored.
            m_serviceRunning = true;
            this.StartOperations();
            if (m_operationStarted != null)
            {
                m_operationStarted.Invoke(this, EventArgs.Empty);
            }
        }

        void IServiceLocatorObject.StopOperations()
        {
            if (!m_serviceRunning)
            {
                return;
            }
            // The flag is cleared first here too, so a stop that throws still counts as stopped
            // and OperationStopped is not raised.
            m_serviceRunning = false;
            this.StopOperations();
            if (m_operationStopped != null)
            {
                m_operationStopped.Invoke(this, EventArgs.Empty);
            }
        }
        event EventHandler IServiceLocatorObject.OperationStarted
        {
            add
            {
                m_operationStarted += value;
            }
            remove
            {
                m_operationStarted -= value;
            }
        }
        event EventHandler IServiceLocatorObject.OperationStopped
        {
            add
            {
                m_operationStopped += value;
            }
            remove
            {
                m_operationStopped -= value;
            }
        }

        #region IServiceLocatorObject Members

        protected abstract void StartOperations();

        protected abstract void StopOperations();

        #endregion
    }
}
