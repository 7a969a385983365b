/// <summary>
/// Integer codes for the kinds of media a message can carry, numbered 0 through 11 without gaps,
/// from empty to poll.
/// </summary>
public enum MessageMediaType : int {
    MessageMediaEmptyType = 0,
    MessageMediaPhotoType = 1,
    MessageMediaGeoType = 2,
    MessageMediaContactType = 3,
    MessageMediaUnsupportedType = 4,
    MessageMediaDocumentType = 5,
    MessageMediaWebPageType = 6,
    MessageMediaVenueType = 7,
    MessageMediaGameType = 8,
    MessageMediaInvoiceType = 9,
    MessageMediaGeoLiveType = 10,
    MessageMediaPollType = 11,
}
