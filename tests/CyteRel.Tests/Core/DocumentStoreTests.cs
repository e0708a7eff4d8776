/*
 * Tests the document store end to end, each in a fresh temporary folder. A test starts a server in
 * that folder, builds an in-memory Sawing that holds Ticket documents, and commits it through a
 * change list that is created, enlisted, executed and then fixed. It then checks the depot files
 * and reloads the entity through a newly started store. Ticket writes itself as plain text, so a
 * depot file holds exactly the ticket's text. Every Start binds a Module after starting, and the
 * ordering test checks that execute, fix and drop are only accepted in the right order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using CyteRel.PDM;
using CyteRel.Works.Core;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>PDM document store (src/CyteRel/PDM): a working folder, change lists that stage and fix documents, and reload after a restart.</summary>
    public class DocumentStoreTests : IDisposable
    {
        /// <summary>
        /// The document class every Ticket reports unless its Class field is replaced; the
        /// failing-execution test swaps in a random Guid instead.
        /// </summary>
        private static readonly Guid CuttingTicket = new Guid("7E31AF23-24D0-4cd0-B739-7ADEFC56A8AC");

        private class Ticket : Document, IPersistent
        {
            public string Text;
            /// <summary>
            /// A public field rather than a constant, so one test can give a single ticket a
            /// different class and make its execution throw.
            /// </summary>
            public Guid Class = CuttingTicket;
            public Ticket(Guid id, string text) : base("ticket", id) { Text = text; }
            public override IPersistent Holder => this;
            public override Guid DocumentClass => Class;
            /// <summary>
            /// Writes only the text, so the depot file's content equals Text. The writer is flushed
            /// but not disposed; disposing it would also close the stream the store passed in.
            /// </summary>
            public void Save(Stream stream) { StreamWriter w = new StreamWriter(stream); w.Write(Text); w.Flush(); }
            /// <summary>
            /// Reads the whole stream back as the text; an empty stream gives an empty string.
            /// </summary>
            public void Load(Stream stream) { Text = new StreamReader(stream).ReadToEnd(); }
            public void ResolveReferences(IReferenceResolver resolver) { }
        }

        private class Sawing : UniqueObject, IPdmRef
        {
            public readonly List<IDocument> Docs = new List<IDocument>();
            public Sawing(Guid id) : base(id) { }
            public IEnumerable<IDocument> Documents => Docs;
            /// <summary>
            /// On load, the reloaded entity only gains documents through this method. Each ticket
            /// starts with null text and is added to Docs, and the reload assertions then find the
            /// stored text in it.
            /// </summary>
            public IPersistent CreateDocument(Guid id, Guid docClass, uint number)
            {
                Ticket t = new Ticket(id, null);
                Docs.Add(t);
                return t;
            }
        }

        private class Module : UniqueObject, IExternalModule
        {
            public XPathDocument ConfigurationDocument => null;
            public string CurrentLocale => "en";
            public string GetLocaleName(string refName) => refName;
        }

        /// <summary>
        /// xUnit builds one instance per test, and the Guid in the name makes each folder unique,
        /// so tests never share a store folder.
        /// </summary>
        private readonly DirectoryInfo _root = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "pdm-" + Guid.NewGuid()));

        public DocumentStoreTests() { _root.Create(); }

        /// <summary>
        /// A recursive delete removes the registry, depot and staging files the store left behind.
        /// </summary>
        public void Dispose() { _root.Delete(true); }

        /// <summary>
        /// Calling this again after Stop, on the same _root, stands in for a restart: the new store
        /// must find everything the old one committed.
        /// </summary>
        private IDocumentStorage Start()
        {
            IDocumentStorage store = ServerStarter.CreateDocumentsServer();
            ServerStarter.StartIn(store, _root);
            store.BindModule(new Module());
            return store;
        }

        /// <summary>
        /// The place where a committed document's content is expected: the Cutting module's depot,
        /// in a file named by the document id.
        /// </summary>
        private string Depot(Guid id) => Path.Combine(_root.FullName, "documents", "depot", "modules", "Cutting", id.ToString());

        /// <summary>
        /// The full commit order. The ordering test shows that fixing before executing throws, so
        /// these calls must stay in this sequence.
        /// </summary>
        private static void Commit(IDocumentStorage store, Action<IChangeList> enlist)
        {
            IChangeList list = store.CreateChangeList();
            enlist(list);
            store.ExecuteChangeList(list);
            store.FixChangeList(list);
        }

        /// <summary>
        /// Each call makes a new entity with one ticket and commits its creation; the entity is
        /// returned so callers can read the ticket id.
        /// </summary>
        private Sawing Store(IDocumentStorage store, string text)
        {
            Sawing sawing = new Sawing(Guid.NewGuid());
            sawing.Docs.Add(new Ticket(Guid.NewGuid(), text));
            Commit(store, list => store.EnlistDocumentAction(list, sawing, EnlistAction.Create));
            return sawing;
        }

        [Fact]
        public void StoredDocument_ComesBackAfterRestart()
        {
            IDocumentStorage store = Start();
            Assert.True(File.Exists(Path.Combine(_root.FullName, "documents", "registry.data")));
            Sawing sawing = Store(store, "ticket 1");
            Assert.Equal("ticket 1", File.ReadAllText(Depot(sawing.Docs[0].ID)));
            // Once the list is fixed, the staging folder tmp holds no subfolders.
            Assert.Empty(Directory.GetDirectories(Path.Combine(_root.FullName, "documents", "tmp")));
            store.Stop();

            // Same id but no documents: the load has to refill Docs from the depot through
            // CreateDocument.
            Sawing reloaded = new Sawing(sawing.ID);
            Assert.True(Start().LoadEntityDocuments(reloaded));
            Assert.Equal(sawing.Docs[0].ID, reloaded.Docs[0].ID);
            Assert.Equal("ticket 1", ((Ticket)reloaded.Docs[0]).Text);
        }

        [Fact]
        public void ModifiedDocument_ReplacesItsDepotFile_AndDeletedOneIsGone()
        {
            IDocumentStorage store = Start();
            Sawing sawing = Store(store, "first");
            ((Ticket)sawing.Docs[0]).Text = "second";
            // Modify on the same entity overwrites the existing depot file rather than adding a
            // second one.
            Commit(store, list => store.EnlistDocumentAction(list, sawing, EnlistAction.Modify));
            Assert.Equal("second", File.ReadAllText(Depot(sawing.Docs[0].ID)));

            // Deleting by entity id removes the depot file. A restarted store still returns true
            // from the load, but adds no documents.
            Commit(store, list => store.DeleteDocumentAction(list, sawing.ID));
            Assert.False(File.Exists(Depot(sawing.Docs[0].ID)));
            Sawing reloaded = new Sawing(sawing.ID);
            Assert.True(Start().LoadEntityDocuments(reloaded));
            Assert.Empty(reloaded.Docs);
        }

        [Fact]
        public void ChangeLists_KeepTheirOrder()
        {
            IDocumentStorage store = Start();
            Sawing sawing = new Sawing(Guid.NewGuid());
            sawing.Docs.Add(new Ticket(Guid.NewGuid(), "x"));
            IChangeList first = store.CreateChangeList(), second = store.CreateChangeList();
            // Delete for an entity that was never created is refused as soon as it is enlisted,
            // with InvalidOperationException rather than the ErrorException the ordering checks
            // below throw.
            Assert.Throws<InvalidOperationException>(() => store.EnlistDocumentAction(first, sawing, EnlistAction.Delete));
            store.EnlistDocumentAction(first, sawing, EnlistAction.Create);
            store.EnlistDocumentAction(second, sawing, EnlistAction.Create);

            // A list cannot be fixed before it has been executed.
            Assert.Throws<ErrorException>(() => store.FixChangeList(first));
            store.ExecuteChangeList(first);
            // While first stands executed but not fixed, the later list cannot execute.
            Assert.Throws<ErrorException>(() => store.ExecuteChangeList(second));
            store.FixChangeList(first);
            // A list can be fixed only once.
            Assert.Throws<ErrorException>(() => store.FixChangeList(first));

            // A dropped list cannot be executed afterwards, and only the creation from first
            // reaches the depot.
            store.DropChangeList(second);
            Assert.Throws<ErrorException>(() => store.ExecuteChangeList(second));
            Assert.True(File.Exists(Depot(sawing.Docs[0].ID)));
        }

        [Fact]
        public void DroppedList_WhoseExecutionFailed_EndsItsTransactionAndLeavesNoRows()
        {
            IDocumentStorage store = Start();
            Sawing failed = new Sawing(Guid.NewGuid());
            // Any class other than CuttingTicket makes ExecuteChangeList throw for this entity.
            failed.Docs.Add(new Ticket(Guid.NewGuid(), "x") { Class = Guid.NewGuid() });
            IChangeList list = store.CreateChangeList();
            store.EnlistDocumentAction(list, failed, EnlistAction.Create);
            Assert.Throws<ErrorException>(() => store.ExecuteChangeList(list));
            // The next commit on the same store succeeds, which shows that dropping the failed
            // list ended its transaction.
            store.DropChangeList(list);

            Sawing next = Store(store, "ticket 2");
            Assert.Equal("ticket 2", File.ReadAllText(Depot(next.Docs[0].ID)));
            Sawing reloaded = new Sawing(failed.ID);
            // On the same running store the failed entity has no documents, yet the load still
            // reports true.
            Assert.True(store.LoadEntityDocuments(reloaded));
            Assert.Empty(reloaded.Docs);
        }
    }
}
