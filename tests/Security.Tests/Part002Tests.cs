using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennetor.Core.Analyzers;
using Fennetor.Core.IPC;
using Fennetor.Core.Logging;
using Xunit;

namespace Security.Tests.Part002
{
    /// <summary>
    /// The IPC message framing: fields written into a message, framed with their header, found
    /// again in a byte stream and read back in order.
    /// </summary>
    public class IpcFramingTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "p002-" + Guid.NewGuid().ToString("N"));
        private readonly IBasicLogger _logger;

        public IpcFramingTests()
        {
            _logger = new BasicLogger(Path.Combine(_folder, "ipc.log"), true);
        }

        public void Dispose()
        {
            _logger.Flush();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static List<Message> Parse(byte[] stream, int length)
        {
            var messages = new List<Message>();
            int pos = 0;
            while (pos < length)
            {
                int end = Message.FindNext(stream, (uint)pos, (uint)length);
                if (end <= 0)
                    break;
                messages.Add(new Message(stream, pos, end - pos));
                pos = Message.SkipEmptyHeaders(stream, end, length);
            }
            return messages;
        }

        [Fact]
        public void MessagesRoundTripThroughTheirFraming()
        {
            var progress = new Message(MessageType.TextWithCode);
            progress.WriteString("Scanning disk");
            progress.WriteInt(42);
            var code = new Message(MessageType.Code);
            code.WriteInt(-7);

            byte[] stream = progress.Data.Concat(code.Data).ToArray();
            var parsed = Parse(stream, stream.Length);

            Assert.Equal(new[] { MessageType.TextWithCode, MessageType.Code }, parsed.Select(m => m.Type).ToArray());
            var first = new DraftIterator(parsed[0], _logger);
            Assert.True(first.ReadString(out string text));
            Assert.True(first.ReadInt(out int value));
            Assert.Equal("Scanning disk", text);
            Assert.Equal(42, value);
            // The parsed payload ends with the last field: nothing more to read.
            Assert.False(first.ReadInt(out _));
            var second = new DraftIterator(parsed[1], _logger);
            Assert.True(second.ReadInt(out int c));
            Assert.Equal(-7, c);
        }

        [Fact]
        public void IncompleteOrEmptyFramesAreNotTakenAsMessages()
        {
            var message = new Message(MessageType.Ping);
            message.WriteString("abc");
            byte[] data = message.Data;
            int written = Header8PlusPayload(data);

            // One byte short of the payload: not a message yet.
            Assert.Equal(-1, Message.FindNext(data, 0, (uint)(written - 1)));
            Assert.Equal(written, Message.FindNext(data, 0, (uint)written));

            // A frame whose payload can't even hold the type is marked as an error.
            var empty = new byte[8];
            var bad = new Message(empty, 0, 8);
            Assert.True(bad.WereError);
        }

        private static int Header8PlusPayload(byte[] data)
        {
            return 8 + BitConverter.ToInt32(data, 0);
        }

        [Fact]
        public void SplitMessageMergesOnlyOnceAllPartsArrived()
        {
            string big = new string('x', 50000) + "end";
            var message = new Message(MessageType.ProtoObject);
            message.WriteString(big);
            message.WriteInt(5);

            byte[] payload = message.MutablePayload;
            MessageMultiPartHeader header = message.GetMultiPartHeader();
            const int partSize = 40000;
            header.NumberOfParts = (payload.Length + partSize - 1) / partSize;
            Assert.True(header.NumberOfParts > 1);

            for (int i = 0; i < header.NumberOfParts; i++)
            {
                Assert.Null(header.Merge());
                int length = Math.Min(partSize, payload.Length - i * partSize);
                header.Put(new MessageMultiPartContent(message.Type, payload, i * partSize, (uint)length));
            }

            Message merged = header.Merge();
            Assert.NotNull(merged);
            Assert.Equal(MessageType.ProtoObject, merged.Type);
            Assert.Equal(message.Data, merged.Data);
            var iterator = new DraftIterator(merged, _logger);
            Assert.True(iterator.ReadString(out string text));
            Assert.True(iterator.ReadInt(out int value));
            Assert.Equal(big, text);
            Assert.Equal(5, value);
        }

        [Fact]
        public void AnalysisSettingsRoundTripAsProtoObjects()
        {
            var yara = YaraScanSettings.Default();
            yara.RuleFiles.Add("rules/malware.yar");
            var sigma = SigmaSettings.Default();
            sigma.RuleFiles.Add("sigma/proc.yml");
            var search = SearchSettings.Default();
            search.EnabledRegexSearches.Remove(PredefinedSearchEnum.Url);

            var message = new Message(MessageType.LoadController);
            Assert.True(message.WriteProtoObject(yara, _logger));
            Assert.True(message.WriteProtoObject(sigma, _logger));
            Assert.True(message.WriteProtoObject(search, _logger));
            var received = Parse(message.Data, message.Data.Length).Single();

            var iterator = new DraftIterator(received, _logger);
            Assert.True(iterator.ReadProtoObject(out YaraScanSettings yara2));
            Assert.True(iterator.ReadProtoObject(out SigmaSettings sigma2));
            Assert.True(iterator.ReadProtoObject(out SearchSettings search2));

            Assert.Equal(yara.RuleFiles, yara2.RuleFiles);
            Assert.True(yara2.SizeLimitEnabled);
            Assert.Equal(YaraScanSettings.DefaultMaxFileSizeMb, yara2.MaxFileSizeMB);
            Assert.Equal(sigma.RuleFiles, sigma2.RuleFiles);
            Assert.True(search2.IsEnabled);
            Assert.True(search.EnabledRegexSearches.SetEquals(search2.EnabledRegexSearches));
            Assert.DoesNotContain(PredefinedSearchEnum.Url, search2.EnabledRegexSearches);
        }
    }

    /// <summary>
    /// The file logger and the safe-handler helper that logs through it.
    /// </summary>
    public class LoggingTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "p002-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static string ReadShared(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        [Fact]
        public void BasicLoggerWritesTraceOnlyWhenEnabled()
        {
            var quiet = new BasicLogger(Path.Combine(_folder, "logs", "quiet.txt"), false);
            quiet.Trace("hidden {0}", 1);
            quiet.LogMessage("shown {0} of {1}", 1, 2);
            quiet.LogMessage("unbalanced {0} {1}", "only");
            quiet.Flush();

            string text = ReadShared(quiet.LogFile);
            Assert.DoesNotContain("hidden", text);
            Assert.Contains("[INFO] shown 1 of 2", text);
            Assert.Contains("unbalanced {0} {1} only", text);

            var verbose = new BasicLogger(Path.Combine(_folder, "verbose.txt"), true);
            verbose.Trace("visible {0}", 3);
            verbose.Flush();
            Assert.Contains("[TRACE] visible 3", ReadShared(verbose.LogFile));
        }

        [Fact]
        public void LogErrorSafeLogsFailuresAndLetsCancellationThrough()
        {
            var logger = new BasicLogger(Path.Combine(_folder, "errors.txt"), false);
            Exception seen = null;

            logger.LogErrorSafe(() => throw new InvalidOperationException("disk gone"), ex => { seen = ex; return false; });

            Assert.IsType<InvalidOperationException>(seen);
            string text = ReadShared(logger.LogFile);
            Assert.Contains("[ERROR] Error occurred: disk gone", text);
            Assert.Contains("System.InvalidOperationException", text);

            Assert.Throws<CancelRequestedException>(() =>
                logger.LogErrorSafe(() => throw new CancelRequestedException(), ex => true));
        }
    }

    /// <summary>
    /// Column values read by name whatever type the provider stored them as.
    /// </summary>
    public class DbReaderExtensionTests
    {
        [Fact]
        public void ColumnValuesConvertAndNullsStayNull()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Id", typeof(long));
            table.Columns.Add("Size", typeof(string));
            table.Columns.Add("Parent", typeof(long));
            table.Columns.Add("Seen", typeof(DateTime));
            table.Rows.Add(7L, "12", DBNull.Value, new DateTime(2024, 3, 1, 10, 0, 0));

            using (var reader = table.CreateDataReader())
            {
                Assert.True(reader.Read());
                Assert.Equal(7, EvidenceCenter.Base.Db.DbReaderExtensionMethods.GetIntValue(reader, "Id"));
                Assert.Equal(12L, EvidenceCenter.Base.Db.DbReaderExtensionMethods.GetLongValue(reader, "Size"));
                Assert.Null(EvidenceCenter.Base.Db.DbReaderExtensionMethods.GetNullableIntValue(reader, "Parent"));
                Assert.Equal(7L, EvidenceCenter.Base.Db.DbReaderExtensionMethods.GetNullableLongValue(reader, "Id"));
                // A stored type other than the one asked for gives the default, as NULL does.
                Assert.Equal(0, EvidenceCenter.Base.Db.DbReaderExtensionMethods.GetTypedValue<int>(reader, "Id"));
                DateTime seen = EvidenceCenter.Base.Db.DbReaderExtensionMethods.GetDateTimeUtcValue(reader, "Seen");
                Assert.Equal(DateTimeKind.Utc, seen.Kind);
                Assert.Equal(10, seen.Hour);
            }
        }
    }
}
