namespace Tool.Models
{
    /// <summary>This machine's claim: its machine code and the current time in ticks.</summary>
    public class ClaimsToken
    {
        public string McId { get; set; }

        public long Ticks { get; set; }
    }

    /// <summary>What a licence token carries: the machine code and the ticks it runs until.</summary>
    public class TokenPayload
    {
        public string McId { get; set; }

        public long End { get; set; }
    }

    /// <summary>One stored licence record: Id, token (A) and key part (B).</summary>
    public class LicenseRecord
    {
        public string Id { get; set; }

        public string A { get; set; }

        public string B { get; set; }
    }
}
