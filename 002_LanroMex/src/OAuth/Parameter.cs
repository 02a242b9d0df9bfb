namespace LanroMex.OAuth
{
    /// <summary>
    /// A name/value pair sent with a request and signed with it.
    /// </summary>
    public class Parameter
    {
        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Settable, so Parameters.EncodeRfc3986 can write the encoded value back.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// A shallow copy of the same type, so a FileParameter stays one.
        /// </summary>
        public Parameter Clone()
        {
            return (Parameter)MemberwiseClone();
        }
    }
}
