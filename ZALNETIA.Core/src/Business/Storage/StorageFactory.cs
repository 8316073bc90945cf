/*
 * Chooses a file storage implementation by matching the storage type string against each known
 * type and deserialising the JSON settings into that type's settings class.
 */
using Newtonsoft.Json;
using System;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;

using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Storage;
using ZALNETIA.Core.Business.Storage.Azure;
using ZALNETIA.Core.Business.Storage.FileExchange;

namespace ZALNETIA.Core.Business.Storage
{
	public class StorageFactory : IStorageFactory
	{
		public IFileStorage GetFileStorage(string storageType, string settings)
		{
			// The comparison is ordinal and case-sensitive, and a null storageType throws.
			if (storageType.Equals(AzureStorage.StorageType))
			{
				return new AzureStorage(JsonConvert.DeserializeObject<AzureStorageSettings>(settings));
			}
			else if (storageType.Equals(FileExchangeStorage.StorageType))
			{
				return new FileExchangeStorage(JsonConvert.DeserializeObject<FileExchangeSettings>(settings));
			}

			// An unrecognised type returns null rather than throwing, so callers must check the
			// result.
			return null;
		}
	}
}
