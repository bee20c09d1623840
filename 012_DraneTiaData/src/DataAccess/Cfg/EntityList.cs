using DraneTia.Data.Entities;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// An entity that is used internally that contains simple information about one of the entities. Because
    /// the entity's own metadata is accessible through the <see cref="EntityList"/>, the IEntityList is required.
    /// </summary>
    public class EntityList : IEntityList
    {
        /// <summary>
        /// The entity list adds nothing of its own; it forwards to this entity manager.
        /// </summary>
        private IEntityManager _entityManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityList"/> class.
        /// </summary>
        /// <param name="entityManager">The entity manager.</param>
        public EntityList(IEntityManager entityManager)
        {
            // The value is not checked for null; Entities would throw if it is null.
            _entityManager = entityManager;
        }

        /// <summary>
        /// Gets the entity infos.
        /// </summary>
        public EntityInfoCollection Entities
        {
            // Each call reads the entity manager's current collection.
            get { return _entityManager.Entities; }
        }
    }
}
