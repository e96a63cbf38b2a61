// Stand-in for SQL Server, which can't be had here. It listens on 127.0.0.1, port 1433 or the port that TDS_PORT
// names, and speaks as much TDS as SqlClient uses: the PRELOGIN answer (no encryption), LOGIN7, SQL batches and
// their answers. It does no database work itself: each login opens a PostgreSQL connection through Npgsql with
// that user, password and database, on the server that PG_HOST and PG_PORT name (this machine by default), and
// each batch runs on that connection.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

var port = int.Parse(Environment.GetEnvironmentVariable("TDS_PORT") ?? "1433");
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);

while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new TdsSession(client).Serve());
}

class TdsSession(TcpClient client)
{
    private readonly NetworkStream _stream = client.GetStream();
    private NpgsqlConnection? _postgres;

    public void Serve()
    {
        try
        {
            while (ReadMessage(out var type, out var payload))
            {
                switch (type)
                {
                    case 0x12: // PRELOGIN
                        Send(Prelogin());
                        break;
                    case 0x10: // LOGIN7
                        if (!Login(payload))
                        {
                            return;
                        }
                        break;
                    case 0x01: // SQL batch
                        Send(Batch(payload));
                        break;
                    case 0x06: // attention
                        Send(Done(0x0020, 0));
                        break;
                    default:
                        return;
                }
            }
        }
        catch (IOException)
        {
        }
        finally
        {
            _postgres?.Dispose();
            client.Dispose();
        }
    }

    /// <summary>
    /// Reads the packets of one message up to the one marked end of message.
    /// </summary>
    private bool ReadMessage(out byte type, out byte[] payload)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = 0;
        payload = [];

        do
        {
            if (!ReadExactly(header))
            {
                return false;
            }

            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];

            if (!ReadExactly(body))
            {
                return false;
            }

            message.Write(body);
        }
        while ((header[1] & 0x01) == 0);

        payload = message.ToArray();
        return true;
    }

    private bool ReadExactly(byte[] buffer)
    {
        for (var read = 0; read < buffer.Length;)
        {
            var count = _stream.Read(buffer, read, buffer.Length - read);

            if (count == 0)
            {
                return false;
            }

            read += count;
        }

        return true;
    }

    /// <summary>
    /// Sends a tabular result in packets of at most 4096 bytes.
    /// </summary>
    private void Send(byte[] payload)
    {
        byte packetId = 1;

        for (var offset = 0; offset == 0 || offset < payload.Length; offset += 4088)
        {
            var length = Math.Min(4088, payload.Length - offset);
            var last = offset + length >= payload.Length;
            _stream.Write([0x04, (byte)(last ? 0x01 : 0x00), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0]);
            _stream.Write(payload, offset, length);
        }
    }

    private static byte[] Prelogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, MARS, then the terminator; data follows the table.
        byte[] table = [0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF];
        byte[] data = [15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00];
        return [.. table, .. data];
    }

    /// <summary>
    /// Opens the PostgreSQL connection for the user, password and database of the LOGIN7 message, and answers
    /// with SQL Server's login acknowledgement or its error.
    /// </summary>
    private bool Login(byte[] login)
    {
        var user = LoginText(login, 40);
        var password = Unscramble(login, 44);
        var database = LoginText(login, 68);

        var builder = new NpgsqlConnectionStringBuilder
        {
            Host = Environment.GetEnvironmentVariable("PG_HOST") ?? "localhost",
            Port = int.Parse(Environment.GetEnvironmentVariable("PG_PORT") ?? "5432"),
            Username = user,
            Password = password,
            Database = database == string.Empty ? "postgres" : database
        };

        try
        {
            _postgres = new NpgsqlConnection(builder.ConnectionString);
            _postgres.Open();
        }
        catch (PostgresException ex) when (ex.SqlState == "3D000")
        {
            Send([.. Error(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed."), .. Done(0x0002, 0)]);
            return false;
        }
        catch (PostgresException ex) when (ex.SqlState == "28P01" || ex.SqlState == "28000")
        {
            Send([.. Error(18456, 14, "Login failed for user '" + user + "'."), .. Done(0x0002, 0)]);
            return false;
        }
        catch (Exception ex) when (ex is NpgsqlException || ex is SocketException)
        {
            Send([.. Error(18456, 14, "Login failed for user '" + user + "'. " + ex.Message), .. Done(0x0002, 0)]);
            return false;
        }

        var ack = new List<byte> { 0x01, 0x74, 0x00, 0x00, 0x04 };
        ack.AddRange(BVarChar("Microsoft SQL Server"));
        ack.AddRange([15, 0, 0x07, 0xD0]);

        Send([.. EnvChange(1, BVarChar(builder.Database!), BVarChar("master")),
              .. EnvChange(7, [5, 0x09, 0x04, 0xD0, 0x00, 0x34], [0]),
              .. Token(0xAD, [.. ack]),
              .. EnvChange(4, BVarChar("4096"), BVarChar("4096")),
              .. Done(0x0000, 0)]);
        return true;
    }

    private static string LoginText(byte[] login, int field)
    {
        return Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, field), BitConverter.ToUInt16(login, field + 2) * 2);
    }

    /// <summary>
    /// LOGIN7 scrambles each password byte: its nibbles swapped, then XOR 0xA5.
    /// </summary>
    private static string Unscramble(byte[] login, int field)
    {
        var bytes = login.Skip(BitConverter.ToUInt16(login, field)).Take(BitConverter.ToUInt16(login, field + 2) * 2)
                         .Select(b => (byte)(b ^ 0xA5)).Select(b => (byte)((b << 4) | (b >> 4))).ToArray();
        return Encoding.Unicode.GetString(bytes);
    }

    /// <summary>
    /// Runs the batch text on PostgreSQL and answers with each result set and its row count, or an ERROR token.
    /// </summary>
    private byte[] Batch(byte[] payload)
    {
        var headersLength = BitConverter.ToInt32(payload, 0);
        var sql = Encoding.Unicode.GetString(payload, headersLength, payload.Length - headersLength);
        var answer = new List<byte>();

        try
        {
            using var command = new NpgsqlCommand(sql, _postgres);
            using var reader = command.ExecuteReader();

            do
            {
                long rows = 0;

                if (reader.FieldCount > 0)
                {
                    answer.AddRange(ColumnMetadata(reader));

                    while (reader.Read())
                    {
                        answer.AddRange(Row(reader));
                        rows++;
                    }
                }
                else
                {
                    rows = Math.Max(reader.RecordsAffected, 0);
                }

                answer.AddRange(Done(0x0011, rows));
            }
            while (reader.NextResult());
        }
        catch (PostgresException ex)
        {
            answer.AddRange(Error(50000, 16, ex.MessageText));
            answer.AddRange(Done(0x0003, 0));
        }

        // The last DONE carries no "more" bit.
        answer[answer.Count - 12] &= 0xFE;
        return [.. answer];
    }

    /// <summary>
    /// Integers as INTN, booleans as BITN, and every other value as NVARCHAR(MAX) text.
    /// </summary>
    private static byte[] ColumnMetadata(NpgsqlDataReader reader)
    {
        var metadata = new List<byte> { 0x81, (byte)reader.FieldCount, (byte)(reader.FieldCount >> 8) };

        for (var i = 0; i < reader.FieldCount; i++)
        {
            metadata.AddRange([0, 0, 0, 0, 0x01, 0x00]);
            var type = reader.GetFieldType(i);

            if (type == typeof(short) || type == typeof(int) || type == typeof(long))
            {
                metadata.AddRange([0x26, (byte)System.Runtime.InteropServices.Marshal.SizeOf(type)]);
            }
            else if (type == typeof(bool))
            {
                metadata.AddRange([0x68, 1]);
            }
            else
            {
                metadata.AddRange([0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34]);
            }

            metadata.AddRange(BVarChar(reader.GetName(i)));
        }

        return [.. metadata];
    }

    private static byte[] Row(NpgsqlDataReader reader)
    {
        var row = new List<byte> { 0xD1 };

        for (var i = 0; i < reader.FieldCount; i++)
        {
            var type = reader.GetFieldType(i);
            var value = reader.GetValue(i);

            if (type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(bool))
            {
                var bytes = value is DBNull ? [] : value is bool b ? [(byte)(b ? 1 : 0)] : BitConverter.GetBytes(Convert.ToInt64(value)).Take(type == typeof(short) ? 2 : type == typeof(int) ? 4 : 8).ToArray();
                row.Add((byte)bytes.Length);
                row.AddRange(bytes);
            }
            else if (value is DBNull)
            {
                row.AddRange(Enumerable.Repeat((byte)0xFF, 8));
            }
            else
            {
                // PLP: total length, one chunk with its length, then the terminator.
                var text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture)!);
                row.AddRange(BitConverter.GetBytes((long)text.Length));
                row.AddRange(BitConverter.GetBytes(text.Length));
                row.AddRange(text);
                row.AddRange(BitConverter.GetBytes(0));
            }
        }

        return [.. row];
    }

    private static byte[] Error(int number, byte severity, string message)
    {
        return Token(0xAA, [.. BitConverter.GetBytes(number), 1, severity, .. BitConverter.GetBytes((ushort)message.Length), .. Encoding.Unicode.GetBytes(message),
                            .. BVarChar("localhost"), .. BVarChar(string.Empty), .. BitConverter.GetBytes(1)]);
    }

    private static byte[] Done(ushort status, long rows)
    {
        return [0xFD, .. BitConverter.GetBytes(status), 0xC1, 0x00, .. BitConverter.GetBytes(rows)];
    }

    private static byte[] EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        return Token(0xE3, [type, .. newValue, .. oldValue]);
    }

    /// <summary>
    /// A token with a two-byte length before its data.
    /// </summary>
    private static byte[] Token(byte token, byte[] data)
    {
        return [token, .. BitConverter.GetBytes((ushort)data.Length), .. data];
    }

    private static byte[] BVarChar(string text)
    {
        return [(byte)text.Length, .. Encoding.Unicode.GetBytes(text)];
    }
}
