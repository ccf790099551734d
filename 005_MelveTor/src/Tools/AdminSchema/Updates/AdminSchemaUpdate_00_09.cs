/*
 * Replaces three GISLayer tables with four GisSet tables. It first drops each old table that
 * exists and returns at the first failed drop; after that, it queues the statements for each new
 * table that is missing. The new tables form a chain through id columns: GisSetLayers.idGisSet,
 * GisSetLayerDetails.idGisSetLayer and GisSetLayerDetailLabels.idGisSetLayerDetail. Each link
 * column gets an index, but no foreign key is declared. The drops go through DropTable before
 * anything is queued, and the queued statements go to base.OnRun.
 */
using System.Collections.Generic;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_09 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_09() : base(0, 9) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            // err is overwritten only when a drop actually happens. A check that follows a skipped
            // drop therefore tests the last real drop, or this initial value.
            ErrorCode err = new ErrorCode();

            // Each old table is dropped only if it exists, so a database that has only some of the
            // three still passes through.
            if (schemaHelper.TableExists("GISLayers"))
                err = schemaHelper.DropTable("GISLayers");

            // Stops at the first failed drop. The later drops are then skipped and no create
            // statements are queued.
            if (!err.Success)
                return err;

            // The same check and drop for the second old table.
            if (schemaHelper.TableExists("GISLayerDetails"))
                err = schemaHelper.DropTable("GISLayerDetails");

            if (!err.Success)
                return err;

            // The last old table; after this check, every drop that was attempted has succeeded.
            if (schemaHelper.TableExists("GISLayerDetailLabels"))
                err = schemaHelper.DropTable("GISLayerDetailLabels");

            if (!err.Success)
                return err;

            // Each of the four new tables is checked on its own. If, for example, only GisSets
            // exists, the other three are still queued.
            if (!schemaHelper.TableExists("GisSets"))
            {
                // modifiedDate is the only nullable column here; every other NOT NULL column
                // except id gets a default in the ALTER below.
                commands.Add("CREATE TABLE [dbo].[GisSets] (\r\n" +
                               "\t[id] [bigint] IDENTITY (1, 1) NOT NULL ,\r\n" +
                               "\t[name] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                               "\t[mapUnit] [int] NOT NULL ,\r\n" +
                               "\t[createdBy] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                               "\t[createdDate] [datetime] NOT NULL ,\r\n" +
                               "\t[modifiedBy] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                               "\t[modifiedDate] [datetime] NULL ,\r\n" +
                               "\t[application] [int] NOT NULL ,\r\n" +
                               "\t[parcelLayerName] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                               "\t[parcelFieldName] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                               "\t[parcelUniqueField] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                               "\t[parcelFormatOption] [int] NOT NULL ,\r\n" +
                               "\t[parcelCountyCodeOption] [int] NOT NULL ,\r\n" +
                               "\t[parcelFieldIsNumeric] [int] NOT NULL \r\n" +
                               ") ON [PRIMARY]\r\n");

                // The key is queued after CREATE TABLE so that the table exists when the statement
                // runs.
                commands.Add("ALTER TABLE [dbo].[GisSets] WITH NOCHECK ADD \r\n" +
                    "\tCONSTRAINT [PK_GisSets] PRIMARY KEY  CLUSTERED \r\n" +
                    "\t(\r\n" +
                    "\t\t[id]\r\n" +
                    "\t)  ON [PRIMARY] \r\n");

                // Defaults and the unique name constraint go in one ALTER. createdDate defaults to
                // getdate(). Names are unique across all applications, not per application, and
                // because name defaults to '', only one row can keep that empty default.
                commands.Add("ALTER TABLE [dbo].[GisSets] ADD \r\n" +
                    "\tCONSTRAINT [DF_GisSets_name] DEFAULT ('') FOR [name],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_mapUnit] DEFAULT (0) FOR [mapUnit],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_createdBy] DEFAULT ('') FOR [createdBy],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_createdDate] DEFAULT (getdate()) FOR [createdDate],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_modifiedBy] DEFAULT ('') FOR [modifiedBy],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_application] DEFAULT (0) FOR [application],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_parcelLayerName] DEFAULT ('') FOR [parcelLayerName],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_parcelFieldName] DEFAULT ('') FOR [parcelFieldName],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_parcelUniqueField] DEFAULT ('') FOR [parcelUniqueField],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_parcelFormatOption] DEFAULT (0) FOR [parcelFormatOption],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_parcelCountyCodeOption] DEFAULT (0) FOR [parcelCountyCodeOption],\r\n" +
                    "\tCONSTRAINT [DF_GisSets_parcelFieldIsNumeric] DEFAULT (0) FOR [parcelFieldIsNumeric],\r\n" +
                    "\tCONSTRAINT [IX_GisSets] UNIQUE  NONCLUSTERED \r\n" +
                    "\t(\r\n" +
                    "\t\t[name]\r\n" +
                    "\t)  ON [PRIMARY] \r\n");
            }

            // GisSetLayers is queued independently of GisSets.
            if (!schemaHelper.TableExists("GisSetLayers"))
            {
                // idGisSet holds the parent GisSets id. Both idGisSet and transparency are NOT
                // NULL and get no default below, so every insert must supply them.
                commands.Add("CREATE TABLE [dbo].[GisSetLayers] (\r\n" +
                    "\t[id] [bigint] IDENTITY (1, 1) NOT NULL ,\r\n" +
                    "\t[idGisSet] [bigint] NOT NULL ,\r\n" +
                    "\t[layerType] [int] NOT NULL ,\r\n" +
                    "\t[layerName] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                    "\t[connectionStringOrShapeFilePath] [varchar] (512) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                    "\t[shapeIndexFilePath] [varchar] (512) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                    "\t[tableName] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                    "\t[uniqueIdField] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                    "\t[layerOrderIndex] [int] NOT NULL ,\r\n" +
                    "\t[transparency] [int] NOT NULL ,\r\n" +
                    "\t[shapeType] [int] NOT NULL \r\n" +
                    ") ON [PRIMARY]\r\n");

                // The clustered primary key on id, the same pattern as the other three tables.
                commands.Add("ALTER TABLE [dbo].[GisSetLayers] WITH NOCHECK ADD \r\n" +
                    "\tCONSTRAINT [PK_GisSetLayers] PRIMARY KEY  CLUSTERED \r\n" +
                    "\t(\r\n" +
                    "\t\t[id]\r\n" +
                    "\t)  ON [PRIMARY] \r\n");

                // Defaults for every NOT NULL column except id, idGisSet and transparency. String
                // columns default to '' and numeric ones to 0.
                commands.Add("ALTER TABLE [dbo].[GisSetLayers] ADD \r\n" +
                    "\tCONSTRAINT [DF_GisSetLayers_layerType] DEFAULT (0) FOR [layerType],\r\n" +
                    "\tCONSTRAINT [DF_GisSetLayers_layerName] DEFAULT ('') FOR [layerName],\r\n" +
                    "\tCONSTRAINT [DF_GisSetLayers_connectionStringOrShapeFile] DEFAULT ('') FOR [connectionStringOrShapeFilePath],\r\n" +
                    "\tCONSTRAINT [DF_GisSetLayers_shapeIndexFilePath] DEFAULT ('') FOR [shapeIndexFilePath],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayers_tableName] DEFAULT ('') FOR [tableName],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayers_uniqueIdField] DEFAULT ('') FOR [uniqueIdField],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayers_layerOrderIndex] DEFAULT (0) FOR [layerOrderIndex],\r\n" +
                    "\tCONSTRAINT [DF_GisSetLayers_shapeType] DEFAULT (0) FOR [shapeType]\r\n");

                // Indexes idGisSet so that the layers of one set can be looked up by parent id.
                commands.Add("CREATE  INDEX [IX_GisSetLayers] ON [dbo].[GisSetLayers]([idGisSet]) ON [PRIMARY]");
            }

            // GisSetLayerDetails is queued independently of the tables above.
            if (!schemaHelper.TableExists("GisSetLayerDetails"))
            {
                // idGisSetLayer is the parent GisSetLayers id and the only NOT NULL column without
                // a default, apart from id. lineWidth1, lineWidth2 and poiShapeSize are float; the
                // rest are int.
                commands.Add("CREATE TABLE [dbo].[GisSetLayerDetails] (\r\n" +
                    "\t[id] [bigint] IDENTITY (1, 1) NOT NULL ,\r\n" +
                	"\t[idGisSetLayer] [bigint] NOT NULL ,\r\n" +
                	"\t[zoomStart] [int] NOT NULL ,\r\n" +
                	"\t[zoomEnd] [int] NOT NULL ,\r\n" +
                	"\t[styleType] [int] NOT NULL ,\r\n" +
                	"\t[templateStyleItem] [int] NOT NULL ,\r\n" +
                	"\t[transparency1] [int] NOT NULL ,\r\n" +
                	"\t[transparency2] [int] NOT NULL ,\r\n" +
                	"\t[fillStyle] [int] NOT NULL ,\r\n" +
                	"\t[fillColor] [int] NOT NULL ,\r\n" +
                	"\t[borderStyle] [int] NOT NULL ,\r\n" +
                	"\t[borderColor] [int] NOT NULL ,\r\n" +
                	"\t[lineWidth1] [float] NOT NULL ,\r\n" +
                	"\t[lineWidth2] [float] NOT NULL ,\r\n" +
                	"\t[poiShapeType] [int] NOT NULL ,\r\n" +
                	"\t[poiShapeSize] [float] NOT NULL \r\n" +
                ") ON [PRIMARY]\r\n");

                // The clustered primary key on id.
                commands.Add("ALTER TABLE [dbo].[GisSetLayerDetails] WITH NOCHECK ADD \r\n" +
                	"\tCONSTRAINT [PK_GisSetLayerDetails] PRIMARY KEY  CLUSTERED \r\n" +
                	"\t(\r\n" +
                	"\t\t[id]\r\n" +
                	"\t)  ON [PRIMARY] \r\n");

                // zoomStart and zoomEnd default to 1, and both transparency columns default to
                // 255; everything else defaults to 0. transparency1's constraint is named
                // ..._transparency, so constraint names do not always match their columns.
                commands.Add("ALTER TABLE [dbo].[GisSetLayerDetails] ADD \r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_zoomStart] DEFAULT (1) FOR [zoomStart],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_zoomEnd] DEFAULT (1) FOR [zoomEnd],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_styleType] DEFAULT (0) FOR [styleType],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_templateStyleItem] DEFAULT (0) FOR [templateStyleItem],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_transparency] DEFAULT (255) FOR [transparency1],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_transparency2] DEFAULT (255) FOR [transparency2],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_fillStyle] DEFAULT (0) FOR [fillStyle],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_fillColor] DEFAULT (0) FOR [fillColor],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_borderStyle] DEFAULT (0) FOR [borderStyle],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_borderColor] DEFAULT (0) FOR [borderColor],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_lineWidth1] DEFAULT (0) FOR [lineWidth1],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_lineWidth2] DEFAULT (0) FOR [lineWidth2],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_poiShapeType] DEFAULT (0) FOR [poiShapeType],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetails_poiShapeSize] DEFAULT (0) FOR [poiShapeSize]\r\n");

                // Indexes idGisSetLayer, the link to the parent layer.
                commands.Add("CREATE  INDEX [IX_GisSetLayerDetails] ON [dbo].[GisSetLayerDetails]([idGisSetLayer]) ON [PRIMARY]");
            }

            // GisSetLayerDetailLabels is queued independently of the tables above.
            if (!schemaHelper.TableExists("GisSetLayerDetailLabels"))
            {
                // idGisSetLayerDetail links each label to its detail row. useHaloPen and
                // allowCarriageReturn are bit columns.
                commands.Add("CREATE TABLE [dbo].[GisSetLayerDetailLabels] (\r\n" +
                	"\t[id] [bigint] IDENTITY (1, 1) NOT NULL ,\r\n" +
                	"\t[idGisSetLayerDetail] [bigint] NOT NULL ,\r\n" +
                	"\t[fieldName] [varchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                	"\t[fontSize] [float] NOT NULL ,\r\n" +
                	"\t[useHaloPen] [bit] NOT NULL ,\r\n" +
                	"\t[allowCarriageReturn] [bit] NOT NULL ,\r\n" +
                	"\t[customFormat] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                	"\t[fontStyle] [int] NOT NULL ,\r\n" +
                	"\t[xOffset] [int] NOT NULL ,\r\n" +
                	"\t[yOffset] [int] NOT NULL ,\r\n" +
                	"\t[labelDisplayName] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                	"\t[fontColor] [int] NOT NULL ,\r\n" +
                	"\t[fontHaloColor] [int] NOT NULL ,\r\n" +
                	"\t[haloSize] [int] NOT NULL \r\n" +
                ") ON [PRIMARY]\r\n");

                // The clustered primary key on id.
                commands.Add("ALTER TABLE [dbo].[GisSetLayerDetailLabels] WITH NOCHECK ADD \r\n" +
                	"\tCONSTRAINT [PK_GisSetLayerDetailLabels] PRIMARY KEY  CLUSTERED \r\n" +
                	"\t(\r\n" +
                	"\t\t[id]\r\n" +
                	"\t)  ON [PRIMARY] \r\n");

                // fontSize defaults to 8, the string columns to '', and the rest to 0. haloSize's
                // constraint is named ..._haloGlowSize. idGisSetLayerDetail has no default, so
                // inserts must supply it.
                commands.Add("ALTER TABLE [dbo].[GisSetLayerDetailLabels] ADD \r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_fieldName] DEFAULT ('') FOR [fieldName],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_fontSize] DEFAULT (8) FOR [fontSize],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_useHaloPen] DEFAULT (0) FOR [useHaloPen],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_allowCarriageReturn] DEFAULT (0) FOR [allowCarriageReturn],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_customFormat] DEFAULT ('') FOR [customFormat],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_fontStyle] DEFAULT (0) FOR [fontStyle],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_xOffset] DEFAULT (0) FOR [xOffset],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_yOffset] DEFAULT (0) FOR [yOffset],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_labelDisplayName] DEFAULT ('') FOR [labelDisplayName],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_fontColor] DEFAULT (0) FOR [fontColor],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_fontHaloColor] DEFAULT (0) FOR [fontHaloColor],\r\n" +
                	"\tCONSTRAINT [DF_GisSetLayerDetailLabels_haloGlowSize] DEFAULT (0) FOR [haloSize]\r\n");

                // Indexes idGisSetLayerDetail, the link to the parent detail row.
                commands.Add("CREATE  INDEX [IX_GisSetLayerDetailLabels] ON [dbo].[GisSetLayerDetailLabels]([idGisSetLayerDetail]) ON [PRIMARY]");
            }

            // Runs whatever was queued. If all four tables already existed, the list arrives
            // empty.
            return base.OnRun(schemaHelper, commands); 
        }
    }
}
