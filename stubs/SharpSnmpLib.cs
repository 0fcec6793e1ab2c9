/* Stand-in for the #SNMP library (Lextm.SharpSnmpLib): its data types, and an agent engine that
   answers requests typed at the console instead of SNMP on UDP. */

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lextm.SharpSnmpLib
{
    public enum SnmpType
    {
        Integer32,
        OctetString
    }

    public interface ISnmpData
    {
        SnmpType TypeCode { get; }
    }

    public sealed class Integer32 : ISnmpData
    {
        private readonly int _value;

        public Integer32(int value)
        {
            _value = value;
        }

        public SnmpType TypeCode
        {
            get { return SnmpType.Integer32; }
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public sealed class OctetString : ISnmpData
    {
        private readonly string _text;

        public OctetString(string text)
        {
            _text = text;
        }

        public SnmpType TypeCode
        {
            get { return SnmpType.OctetString; }
        }

        public override string ToString()
        {
            return _text;
        }
    }

    public sealed class ObjectIdentifier
    {
        private readonly string _text;

        /// <summary>
        /// The text is kept unparsed and unchecked, so lookups match exact strings only, while the
        /// library parses the dotted numbers and rejects malformed ones.
        /// </summary>
        public ObjectIdentifier(string text)
        {
            _text = text;
        }

        public override string ToString()
        {
            return _text;
        }
    }
}

namespace Lextm.SharpSnmpLib.Pipeline
{
    public abstract class ScalarObject
    {
        protected ScalarObject(ObjectIdentifier id)
        {
            Id = id;
        }

        public ObjectIdentifier Id { get; private set; }

        public abstract ISnmpData Data { get; set; }
    }

    public sealed class ObjectStore
    {
        private readonly Dictionary<string, ScalarObject> _objects =
            new Dictionary<string, ScalarObject>();

        public void Add(ScalarObject scalar)
        {
            _objects[scalar.Id.ToString()] = scalar;
        }

        public ScalarObject GetObject(ObjectIdentifier id)
        {
            ScalarObject scalar;
            return _objects.TryGetValue(id.ToString(), out scalar) ? scalar : null;
        }
    }

    public sealed class SnmpEngine
    {
        private readonly ObjectStore _store;

        public SnmpEngine(ObjectStore store)
        {
            _store = store;
        }

        /// <summary>
        /// Answers one line for each request read from standard input, until it ends.
        /// </summary>
        public void Start()
        {
            string line;
            // This loop blocks Main until input ends, whereas the library's Start returns once
            // listening begins.
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(Answer(line));
            }
        }

        private string Answer(string line)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            bool isGet = words.Length == 2 && words[0] == "get";
            bool isSet = words.Length == 3 && words[0] == "set";
            if (!isGet && !isSet)
            {
                return "usage: get OID | set OID VALUE";
            }

            ScalarObject scalar = _store.GetObject(new ObjectIdentifier(words[1]));
            if (scalar == null)
            {
                return words[1] + ": noSuchName";
            }

            if (isSet)
            {
                int number;
                try
                {
                    // The value's type is guessed from its text here: a signed int gives Integer32
                    // and anything else OctetString, while a real SNMP set carries its type in the
                    // request.
                    if (int.TryParse(words[2], NumberStyles.AllowLeadingSign,
                            CultureInfo.InvariantCulture, out number))
                    {
                        scalar.Data = new Integer32(number);
                    }
                    else
                    {
                        scalar.Data = new OctetString(words[2]);
                    }
                }
                catch (Exception e)
                {
                    return words[1] + ": badValue (" + e.Message + ")";
                }
            }

            try
            {
                return words[1] + " = " + scalar.Data;
            }
            catch (Exception e)
            {
                return words[1] + ": genErr (" + e.Message + ")";
            }
        }
    }
}
