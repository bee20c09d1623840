using System;
using System.Collections.Generic;
using System.Linq;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.NHibernateWrapper.Testing;
using DraneTia.Data.Entities;
using DraneTia.EBanking.Core;
using DraneTia.EBanking.Core.BankStatements;
using DraneTia.EBanking.Core.Registration;
using DraneTia.EBanking.Core.Transactions;
using DraneTia.EBanking.RestApi.v1.Contracts.Licensing;
using Xunit;
using ContractIdentifier = DraneTia.EBanking.RestApi.v1.Contracts.BankStatements.BankStatementIdentifier;

namespace DraneTia.EBanking.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// IBANs lose their spaces and are upper-cased. Domestic numbers are padded to nine digits,
        /// dotted, and lose a currency suffix. Short numbers get a P and seven digits, so "340" and
        /// "P0000000340" both give "P0000340".
        /// </summary>
        [Theory]
        [InlineData("nl91 abna 0417 1643 00", "NL91ABNA0417164300", false)]
        [InlineData("123456789", "012.34.56.789", true)]
        [InlineData("12.34.56.789 EUR", "012.34.56.789", true)]
        [InlineData("340", "P0000340", true)]
        [InlineData("P0000000340", "P0000340", true)]
        public void NormalisesBankAccountNumbers(string input, string normalised, bool isBban)
        {
            var number = new BankAccountNumber(input);
            Assert.Equal(normalised, (string)number);
            Assert.Equal(isBban, number.IsBban);
            // The normalised text parses back to itself, so both forms compare equal.
            Assert.Equal(number, new BankAccountNumber(normalised));
        }

        [Fact]
        public void FormatsIbansForDisplay()
        {
            // Spaces in the input are dropped before regrouping into fours. A short tail is kept
            // as it is.
            Assert.Equal("NL91 ABNA 0417 1643 00", IbanDisplayFormatter.FormatDisplayIban("NL91ABNA041 7164300"));
            Assert.Equal("NL91 ABNA", IbanDisplayFormatter.FormatDisplayIban("NL91ABNA"));
        }

        [Theory]
        [InlineData("AV1234567C", "678901257")]
        [InlineData("RM7654321Z", "210987600")]
        public void TurnsLicenseKeysIntoRegistrationCodesAndBack(string licenseKey, string registrationCode)
        {
            // Conversion must work both ways: key to code and code back to the same key.
            Assert.Equal(registrationCode, RegistrationCode.FromLicenseKey(licenseKey));
            Assert.True(RegistrationCode.IsValid(registrationCode));
            Assert.Equal(licenseKey, RegistrationCode.ToLicenseKey(registrationCode));
        }

        [Fact]
        public void RejectsMalformedLicenseKeysAndCodes()
        {
            // These keys differ from a valid one only in the first two characters, or in ending
            // with a digit.
            Assert.Throws<ArgumentException>(() => RegistrationCode.FromLicenseKey("XX1234567C"));
            Assert.Throws<ArgumentException>(() => RegistrationCode.FromLicenseKey("AV12345678"));
            Assert.False(RegistrationCode.IsValid("12345678"));
            Assert.False(RegistrationCode.IsValid("12345a789"));
            // This code has nine digits and is still refused, so the digit count alone doesn't
            // make a code valid.
            Assert.False(RegistrationCode.IsValid("123456733"));
            Assert.Throws<ArgumentException>(() => RegistrationCode.ToLicenseKey("123456733"));
        }

        [Fact]
        public void ParsesAndComparesIdentifiers()
        {
            // The text is the account, a space, the year, a dash and the reference number. The
            // account is normalised, so lower case parses too.
            var statement = BankStatementIdentifier.Parse("NL91ABNA0417164300 2024-15");
            Assert.Equal(new BankStatementIdentifier(2024, 15, new BankAccountNumber("nl91abna0417164300")), statement);
            Assert.Equal("NL91ABNA0417164300 2024-15", statement.ToString());
            Assert.True(statement != BankStatementIdentifier.Empty);

            var transaction = TransactionIdentifier.Parse("123456789 2024-9000000000");
            Assert.Equal("012.34.56.789", transaction.AccountNumber);
            // The reference number goes beyond the int range, so it must be parsed as a long.
            Assert.Equal(9000000000L, transaction.ReferenceNumber);
            Assert.True(transaction == TransactionIdentifier.Parse(transaction.ToString()));
            // Spaces inside the account part make the text unparseable.
            Assert.Throws<FormatException>(() => TransactionIdentifier.Parse("NL91 ABNA 2024-1"));

            var contract = new ContractIdentifier { AccountNumber = "NL91ABNA0417164300", Year = 2024, ReferenceNumber = 15 };
            // The REST contract identifier prints the same text as the core one.
            Assert.Equal(statement.ToString(), contract.ToString());
            Assert.True(contract == new ContractIdentifier { AccountNumber = "NL91ABNA0417164300", Year = 2024, ReferenceNumber = 15 });
        }

        [Fact]
        public void ComparesLicenseKeys()
        {
            var key = new LicenseKey { TenantId = "T1", AppId = "app" };
            Assert.Equal(key, new LicenseKey { TenantId = "T1", AppId = "app" });
            // Equality is case-sensitive, but the hash ignores case. Equal keys still share a
            // hash.
            Assert.NotEqual(key, new LicenseKey { TenantId = "t1", AppId = "app" });
            Assert.Equal(key.GetHashCode(), new LicenseKey { TenantId = "t1", AppId = "APP" }.GetHashCode());
#pragma warning disable CS0618
            Assert.Equal("T1", key.Code);
#pragma warning restore CS0618
        }

        [EBankingEntity]
        public class Holder
        {
            [Persist, PrimaryKey] public virtual Guid Id { get; set; }
            [Persist] public virtual BankAccountNumber Account { get; set; }
            [Persist] public virtual ContactInfo Contact { get; set; }
        }

        sealed class HolderType : IEntityTypeFinder
        {
            public IEnumerable<Type> EntityTypes => new[] { typeof(Holder) };
        }

        [Fact]
        public void StoresEBankingEntitiesThroughTheDataLayer()
        {
            using (var configuration = new DataAccessConfiguration(new EntityManager(new HolderType())))
            {
                configuration.SelectSessionFactory(typeof(TestSessionFactory));
                configuration.SelectEntityFactory(typeof(NHibernateEntityFactory));
                configuration.SelectDataIdentityMapping(null);
                configuration.Configure();
                var factory = configuration.GetSessionFactory();
                var contact = new ContactInfo { CompanyName = "Brakel BV", ContactName = "An", Sex = Sex.Female, Email = "an@example.org" };
                using (var session = factory.BeginTransaction())
                {
                    session.Add(new Holder { Account = new BankAccountNumber("nl91 abna 0417 1643 00"), Contact = contact });
                    session.Commit();
                }
                using (var session = factory.CreateSession())
                {
                    session.Reset();
                    var holder = session.Query<Holder>().Single();
                    // The account is stored in its normalised form.
                    Assert.Equal("NL91ABNA0417164300", (string)holder.Account);
                    // Compared after a Reset, so every ContactInfo field must survive the round
                    // trip.
                    Assert.Equal(contact, holder.Contact);
                }
            }
        }
    }
}
