/*
 * Implements the SyncEngine's entity store by turning each call into DraneTia requests, one per
 * call except Get by type, which makes two. Every method builds a request through the shared
 * request factory with a NoCommunicator, marks it as a system request, sets the company and one or
 * two operation-specific fields, then hands it to the injected message sender. The typed
 * response's single field is returned directly, or the response is discarded for Delete and
 * Update. Apart from the sender, no state is kept between calls.
 */
using DraneTia.Net.CommunicationService.SyncEngine.Requests;
using Galbemex.SyncEngine.Host;
using Galbemex.SyncEngine.Host.Data;
using System.Collections.Generic;
using System;

namespace DraneTia.Net.CommunicationService.SyncEngine
{
	/// <summary>
	/// Implementation of <see cref="IEntityPersistence"/> that communicates with DraneTia.Net for this.
	/// </summary>
	public sealed class DraneTiaEntityPersistence : IEntityPersistence
	{
		/// <summary>
		/// Holds a reference to an instance of <see cref="IDraneTiaMessageSender"/>.
		/// </summary>
		private IDraneTiaMessageSender _draneTiaMessageSender;

		/// <summary>
		/// Constructs an instance of <see cref="DraneTiaEntityPersistence"/>.
		/// </summary>
		/// <param name="draneTiaMessageSender">The <see cref="IDraneTiaMessageSender"/> implementation.</param>
		public DraneTiaEntityPersistence(IDraneTiaMessageSender draneTiaMessageSender)
		{
			// Checked once here so that every method below can use the sender without its own null
			// check.
			if (draneTiaMessageSender == null)
			{
				throw new ArgumentNullException(nameof(draneTiaMessageSender));
			}

			_draneTiaMessageSender = draneTiaMessageSender;
		}

		/// <inheritdoc />
		public long Count(Company company, string type)
		{
			// A null type throws before any request is built, so nothing is sent to DraneTia.
			if (type == null)
			{
				throw new ArgumentNullException(nameof(type));
			}

			// The response type is paired with the request here, which is why SendMessage's result
			// can be assigned to MdmEntityCountResponse without a cast.
			MdmEntityCountRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmEntityCountRequest, MdmEntityCountResponse>(new OdpMessaging.NoCommunicator());
			// SystemRequest and OdpCompany are set the same way in every method of this class.
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			dataRequest.EntityType = type;

			MdmEntityCountResponse response = _draneTiaMessageSender.SendMessage(dataRequest);
			// The count comes entirely from DraneTia's answer; nothing is counted locally.
			return response.Count;
		}

		/// <inheritdoc />
		public void Delete(Company company, IEnumerable<EntityId> entityIds)
		{
			if (entityIds == null)
			{
				throw new ArgumentNullException(nameof(entityIds));
			}

			// Delete by ids and delete by type share MdmEntityDeleteRequest and differ only in
			// whether EntityIds or EntityType is filled in.
			MdmEntityDeleteRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmEntityDeleteRequest, MdmEntityDeleteResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			dataRequest.EntityIds = entityIds;

			// The response is discarded, so this method reports nothing back to its caller.
			_draneTiaMessageSender.SendMessage(dataRequest);
		}

		/// <inheritdoc />
		public void Delete(Company company, string type)
		{
			if (type == null)
			{
				throw new ArgumentNullException(nameof(type));
			}

			MdmEntityDeleteRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmEntityDeleteRequest, MdmEntityDeleteResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			dataRequest.EntityType = type;

			_draneTiaMessageSender.SendMessage(dataRequest);
		}

		/// <inheritdoc />
		public IEnumerable<Tuple<EntityId, IEntity>> Get(Company company, IEnumerable<EntityId> entityIds)
		{
			if (entityIds == null)
			{
				throw new ArgumentNullException(nameof(entityIds));
			}

			// This overload never sets IncludeReferences, so the request carries whatever value
			// the factory gave it, unlike the three-argument overload below.
			MdmEntitiesRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmEntitiesRequest, MdmEntitiesResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			dataRequest.EntityIds = entityIds;

			MdmEntitiesResponse response = _draneTiaMessageSender.SendMessage(dataRequest);
			return response.Entities;
		}

		/// <inheritdoc />
		public IEnumerable<Tuple<EntityId, IEntity>> Get(Company company, IEnumerable<EntityId> entityIds, bool includeReferences)
		{
			if (entityIds == null)
			{
				throw new ArgumentNullException(nameof(entityIds));
			}

			MdmEntitiesRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmEntitiesRequest, MdmEntitiesResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			dataRequest.EntityIds = entityIds;
			// This line is the only difference from the two-argument Get.
			dataRequest.IncludeReferences = includeReferences;

			MdmEntitiesResponse response = _draneTiaMessageSender.SendMessage(dataRequest);
			return response.Entities;
		}

		/// <inheritdoc />
		public IEnumerable<Tuple<EntityId, IEntity>> Get(Company company, string type, bool includeReferences)
		{
			// This makes two round trips: first the ids of the type, then the entities for those
			// ids. If the ids response holds null, the next call throws ArgumentNullException
			// named entityIds.
			IEnumerable<EntityId> entityIds = GetIds(company, type);
			return Get(company, entityIds, includeReferences);
		}

		/// <inheritdoc />
		public IEnumerable<EntityId> GetIds(Company company, string type)
		{
			if (type == null)
			{
				throw new ArgumentNullException(nameof(type));
			}

			MdmEntityIdsRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmEntityIdsRequest, MdmEntityIdsResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			dataRequest.EntityType = type;

			MdmEntityIdsResponse response = _draneTiaMessageSender.SendMessage(dataRequest);
			return response.EntityIds;
		}

		/// <inheritdoc />
		public void Update(Company company, IEnumerable<Tuple<EntityId, IEntity>> entities)
		{
			if (entities == null)
			{
				throw new ArgumentNullException(nameof(entities));
			}

			// The id and entity pairs are attached as one sequence and sent in a single request.
			MdmUpdateEntitiesRequest dataRequest = Communicator.Requests.RequestFactory.Instance.CreateRequest<MdmUpdateEntitiesRequest, MdmUpdateEntitiesResponse>(new OdpMessaging.NoCommunicator());
			dataRequest.SystemRequest = true;
			dataRequest.OdpCompany = company;

			dataRequest.Entities = entities;

			_draneTiaMessageSender.SendMessage(dataRequest);
		}
	}
}
