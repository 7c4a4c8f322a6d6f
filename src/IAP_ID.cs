/// <summary>
/// The cook hat packs sold in the store.
/// </summary>
public enum IAP_ID
{
	IAP_PACK1,
	IAP_PACK2,
	IAP_PACK3
}
