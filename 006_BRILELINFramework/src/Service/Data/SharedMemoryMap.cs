/*
 * Shares one serialized object between processes through a named memory-mapped file, guarded by a
 * named mutex with the same base name. The constructor creates or opens the mapping and builds the
 * mutex security that every later lock uses. SetData and GetData each open the mutex and wait up
 * to five seconds for it. They then write or read a block made of a 4-byte length followed by that
 * many serialized bytes. Terminate disposes the mapping, so no later SetData or GetData can use
 * it.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

using BRILELIN.Framework.Utils;

namespace BRILELIN.Framework.Service.Data
{
    [Serializable]
    class SharedMemoryMap
    {
        string MMF_NAME = "";
        string MMF_MUTEX = "";
        /// <summary>
        /// Must hold the 4-byte header plus the payload, because SetData asks for a view of exactly
        /// that length.
        /// </summary>
        uint MMF_SIZE;
        MemoryMappedFile mmf;
        MutexAccessRule allowEveryoneRule;
        MutexSecurity securitySettings;

        public SharedMemoryMap(string mapName, uint capacity)
        {
            // For example, mapName "Cache" gives "Global\Cache" and "Global\CacheMutex", so both
            // calls below lock the same mutex for the same map.
            MMF_NAME = string.Format("Global\\{0}", mapName);
            MMF_MUTEX = string.Format("Global\\{0}Mutex", mapName);
            MMF_SIZE = capacity;

            MemoryMappedFileSecurity mmfSecurity = new MemoryMappedFileSecurity();
            // The owner's account (OWNER RIGHTS), IIS_IUSRS and IUSR by their fixed SIDs: account names are not translated everywhere.
            mmfSecurity.AddAccessRule(new AccessRule<MemoryMappedFileRights>(new SecurityIdentifier("S-1-3-4"), MemoryMappedFileRights.FullControl, AccessControlType.Allow));
            mmfSecurity.AddAccessRule(new AccessRule<MemoryMappedFileRights>(new SecurityIdentifier("S-1-5-32-568"), MemoryMappedFileRights.FullControl, AccessControlType.Allow));
            mmfSecurity.AddAccessRule(new AccessRule<MemoryMappedFileRights>(new SecurityIdentifier("S-1-5-17"), MemoryMappedFileRights.FullControl, AccessControlType.Allow));

            // DelayAllocatePages reserves the capacity but commits pages only as they are touched.
            mmf = MemoryMappedFile.CreateOrOpen(MMF_NAME, MMF_SIZE, MemoryMappedFileAccess.ReadWriteExecute, MemoryMappedFileOptions.DelayAllocatePages, mmfSecurity, HandleInheritability.Inheritable);

            // Granting the world SID full control lets any process that opens this mutex by name
            // wait on it and release it.
            allowEveryoneRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            
            securitySettings = new MutexSecurity();
            securitySettings.AddAccessRule(allowEveryoneRule);
        }

        public void Terminate()
        {
            mmf.Dispose();
            mmf = null;
        }

        public void SetData(object data)
        {
            bool mutexWasCreated;
            bool isSuccess = false;
            // The mutex is opened, or created unowned, on each call and disposed at its end, so
            // ownership never outlasts the call.
            using (Mutex m = new Mutex(false, MMF_MUTEX, out mutexWasCreated, securitySettings))
            {
                try
                {
                    // A waiter still gets ownership of an abandoned mutex, so that exception
                    // counts as success and the finally block releases the lock.
                    try { isSuccess = m.WaitOne(5000, false); }
                    catch (AbandonedMutexException) { isSuccess = true; }
                    if (!isSuccess)
                    {
                        throw new TimeoutException("Timeout waiting for exclusive access");
                    }

                    //Serialize to Binary Array
                    byte[] memoryData = ConvertUtil.ToByteArray(data);

                    // Get bytes of the buff size and then concatenate that with the bytes we'll save in the shared memory
                    memoryData = BitConverter.GetBytes((uint)memoryData.Length).Concat(memoryData).ToArray();

                    using (MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor(0, memoryData.Length))
                    {
                        // Only header plus payload are written, and any older bytes past them stay
                        // in the map, so readers rely on the length header to know where the data
                        // ends.
                        accessor.WriteArray(0, memoryData, 0, memoryData.Length);
                    }
                }
                catch (AbandonedMutexException)
                {
                    isSuccess = true;
                }
                finally
                {
                    // Releasing only after a successful wait keeps a timed-out caller from
                    // releasing a mutex it does not own.
                    if (isSuccess)
                    { m.ReleaseMutex(); }
                }
            }
        }

        public T GetData<T>()
        {
            bool mutexWasCreated;
            bool isSuccess = false;
            using (Mutex m = new Mutex(false, MMF_MUTEX, out mutexWasCreated, securitySettings))
            {
                try
                {
                    try { isSuccess = m.WaitOne(5000, false); }
                    catch (AbandonedMutexException) { isSuccess = true; }
                    if (!isSuccess)
                    {
                        throw new TimeoutException("Timeout waiting for exclusive access");
                    }

                    //First 4 btyes represent the memory data size
                    using (var view = mmf.CreateViewAccessor(0, 4))
                    {
                        var bytes = new byte[4];
                        view.ReadArray(0, bytes, 0, bytes.Length);

                        // This length decides how large the second view and the read buffer are.
                        var memoryDataSize = BitConverter.ToUInt32(bytes, 0);

                        // Move to the start of the memory data, which is bytes 4 and onwards
                        using (var dataView = mmf.CreateViewAccessor(4, memoryDataSize))
                        {
                            bytes = new byte[memoryDataSize];
                            dataView.ReadArray(0, bytes, 0, bytes.Length);

                            //Deserialize to Shared Data
                            return ConvertUtil.ToObject<T>(bytes);
                        }
                    }
                }
                catch (AbandonedMutexException)
                {
                    isSuccess = true;
                }
                finally
                {
                    if (isSuccess)
                    { m.ReleaseMutex(); }
                }
                // A successful read returns from inside the views, so this line is reached only
                // when an AbandonedMutexException leaves the try block.
                return default(T);
            }
        }
    }
}
