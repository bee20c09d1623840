using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using DraneTia.Data.Entities;


namespace DraneTia.EBanking.Core.Registration
{
    /// <summary>
    /// Information concerning a contact.
    /// </summary>
    [Serializable]
    [EntityComponent]
    [DataContract]
    public class ContactInfo : IContactInfo
    {
        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        [Persist]
        [DataMember]
        public virtual Sex Sex
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the contact name.
        /// </summary>
        [Persist]
        [Length(40)]
        [DataMember]
        public virtual string ContactName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the company name.
        /// </summary>
        [Persist]
        [Length(40)]
        [DataMember]
        public virtual string CompanyName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the contact e-mail address.
        /// </summary>
        [Persist]
        [Length(50)]
        [DataMember]
        public virtual string Email
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the contact phone number.
        /// </summary>
        [Persist]
        [Length(20)]
        [DataMember]
        public virtual string PhoneNumber
        {
            get;
            set;
        }


        /// <summary>
        /// All five properties must be equal, and string comparison is ordinal and case-sensitive.
        /// </summary>
        public override bool Equals(object obj)
        {
            ContactInfo other = obj as ContactInfo;

            // A non-ContactInfo argument falls back to reference equality.
            if (other == null) return base.Equals(obj);

            return ContactName == other.ContactName &&
                CompanyName == other.CompanyName &&
                Sex == other.Sex &&
                Email == other.Email &&
                PhoneNumber == other.PhoneNumber;
        }

        /// <summary>
        /// This hash combines the fields used by Equals; null strings contribute 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (ContactName == null ? 0 : ContactName.GetHashCode())
                ^ (CompanyName == null ? 0 : CompanyName.GetHashCode())
                ^ Sex.GetHashCode()
                ^ (Email == null ? 0 : Email.GetHashCode())
                ^ (PhoneNumber == null ? 0 : PhoneNumber.GetHashCode());
        }
    }
}
